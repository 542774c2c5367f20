using Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury
{
    /// <summary>
    /// The add-in's start, the class Word's add-in loader calls: it asks for the ribbon first, then
    /// calls Startup once Word is up.
    /// </summary>
    public class ThisAddIn
    {
        private Ribbon.Ribbon m_ribbon;

        public ThisAddIn(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return m_ribbon ?? (m_ribbon = new Ribbon.Ribbon(Application, new RegistryReaderService()));
        }

        public void Startup()
        {
            CreateRibbonExtensibilityObject();
            m_ribbon.BackgroundCheckForUpdate();
        }
    }
}
