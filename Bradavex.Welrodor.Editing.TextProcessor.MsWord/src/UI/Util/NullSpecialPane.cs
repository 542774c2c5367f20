/*
 * Stands in for the special pane when SpecialPane.Factory.Create finds a null Word object on its
 * path, so callers always get an ISpecialPane. Each method changes no view: it logs an error and
 * then shows a modal message box, in that order, so the log entry is written even while the dialog
 * waits.
 */
using NLog;
using System.Windows.Forms;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Util
{
    public class NullSpecialPane : ISpecialPane
    {
        /// <summary>
        /// Caption shared by all the failure dialogs below.
        /// </summary>
        private const string MessageBoxCaption = "Chyba - Sémantické komentáře";

        /// <summary>
        /// NLog names this logger after this class, so these errors are logged under a different
        /// name from SpecialPane's own logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public void ShowSemanticComments()
        {
            Logger.Error("Cannot show semantic comments. SpecialPane is uninitialized.");
            ShowMessageBox("Nepodařilo se zobrazit sémantické komentáře.");
        }

        public void HideSemanticComments()
        {
            Logger.Error("Cannot hide semantic comments. SpecialPane is uninitialized.");
            ShowMessageBox("Nepodařilo se skrýt sémantické komentáře.");
        }

        public void HideSpecialPane()
        {
            Logger.Error("Cannot hide SpecialPane. SpecialPane is uninitialized.");
            ShowMessageBox("Nepodařilo se skrýt panel.");
        }

        public void ShowVerticalRevisionsPane()
        {
            Logger.Error("Cannot show vertical revisions pane. SpecialPane is uninitialized.");
            ShowMessageBox("Nepodařilo se zobrazit panel revizí.");
        }

        public void ShowHorizontalRevisionsPane()
        {
            Logger.Error("Cannot show horizontal revisions pane. SpecialPane is uninitialized.");
            // The horizontal revisions pane shares its message with the vertical one, so only the
            // log line tells which pane was asked for.
            ShowMessageBox("Nepodařilo se zobrazit panel revizí.");
        }

        public void ShowHorizontalCommentsPane()
        {
            Logger.Error("Cannot show horizontal comments pane. SpecialPane is uninitialized.");
            ShowMessageBox("Nepodařilo se zobrazit panel komentářů.");
        }

        /// <summary>
        /// Blocks until the user closes the dialog, so callers wait on it.
        /// </summary>
        private void ShowMessageBox(string text)
        {
            MessageBox.Show(text, MessageBoxCaption);
        }
    }
}
