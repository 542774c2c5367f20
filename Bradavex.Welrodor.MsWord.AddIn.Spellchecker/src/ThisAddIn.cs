using Microsoft.Office.Core;
using NLog;
using Application = Microsoft.Office.Interop.Word.Application;

namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker
{
    /// <summary>
    /// The add-in's start, the class Word's add-in loader calls: it is made with the running Word
    /// Application, asks for the ribbon first, then calls Startup once Word is up.
    /// </summary>
    public class ThisAddIn
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private Ribbon.Ribbon m_ribbon;

        public ThisAddIn(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return m_ribbon ?? (m_ribbon = new Ribbon.Ribbon(Application));
        }

        public void Startup()
        {
            CreateRibbonExtensibilityObject();
            Logger.Info("Staročeský spellchecker started.");
        }
    }
}
