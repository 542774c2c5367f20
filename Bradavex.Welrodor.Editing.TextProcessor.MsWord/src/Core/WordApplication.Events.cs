using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core
{
    public sealed partial class WordApplication
    {
        /// <summary>
        /// Keeps Word's application and relays its selection changes to OnSelectionChanged.
        /// </summary>
        private WordApplication(Application application)
        {
            Application = application;
            Application.WindowSelectionChange += OnWindowSelectionChange;
        }
    }
}
