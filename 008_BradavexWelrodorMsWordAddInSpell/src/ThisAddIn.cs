using Microsoft.Office.Core;
using NLog;
using Application = Microsoft.Office.Interop.Word.Application;

namespace Bradavex.Welrodor.MsWord.AddIn.Spellchecker
{
    /// <summary>
    /// The add-in's start, the class Word's add-in loader calls: it is made with the running Word
    /// Application, Startup creates the ribbon, and CreateRibbonExtensibilityObject hands it to Word.
    /// </summary>
    public partial class ThisAddIn
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public ThisAddIn(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        public Ribbon.Ribbon Ribbon { get; private set; }

        public void Startup()
        {
            Ribbon = new Ribbon.Ribbon(Application);
            Logger.Info("Staročeský spellchecker started.");
        }

        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return Ribbon;
        }
    }
}
