/*
 * Holds one selected book, chapter and verse as plain drop-down items, any of which may be left
 * null.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class BibleStructureItem
    {
        public DropDownItem Book { get; set; }

        public DropDownItem Chapter { get; set; }

        public DropDownItem Verse { get; set; }
    }
}
