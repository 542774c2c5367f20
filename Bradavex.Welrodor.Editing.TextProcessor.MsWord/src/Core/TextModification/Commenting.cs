/*
 * Pairs a Word selection with comment text; the constructor sets both, and both stay settable
 * afterwards.
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification
{
    public class Commenting
    {
        public Selection Selection { get; set; }
        public string Text { get; set; }

        public Commenting(Selection selection, string text)
        {
            Selection = selection;
            Text = text;
        }
    }
}
