using Microsoft.Office.Interop.Word;
using NLog;
using Bradavex.Welrodor.Editing.eEdice.Managers;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers
{
    /// <summary>
    /// The document's own eEdice settings (the next Bible position, the pagination), kept in the
    /// settings custom XML part of the document and loaded when the manager is created.
    /// </summary>
    public class SettingsManager
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private const string SETTINGS_XML_PART_ID = "eEdiceSettings";

        public SettingsManager(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            CustomSettingsManager = new CustomSettingsManager(document, SETTINGS_XML_PART_ID);
            CustomSettingsManager.LoadData();
        }

        public CustomSettingsManager CustomSettingsManager { get; }
    }
}
