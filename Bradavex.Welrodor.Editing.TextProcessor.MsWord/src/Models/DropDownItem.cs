/*
 * Base data for an item shown in a drop-down: its id, position, label and two tooltip texts.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class DropDownItem
    {
        public string Id { get; set; }
        public int Index { get; set; }
        public string Label { get; set; }
        public string Supertip { get; set; }
        public string Screentip { get; set; }        
    }
}
