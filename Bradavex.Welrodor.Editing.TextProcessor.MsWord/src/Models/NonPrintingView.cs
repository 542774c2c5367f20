/*
 * Describes one kind of non-printing character for display: an id, a label, whether it is
 * currently selected, and which NonPrintingCharacters value it stands for.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class NonPrintingView
    {
        public string Id { get; set; }

        public string Label { get; set; }

        public bool IsSelected { get; set; }

        public NonPrintingCharacters Type { get; set; }

        public NonPrintingView(string id, string label, bool isSelected, NonPrintingCharacters type)
        {
            Id = id;
            Label = label;
            IsSelected = isSelected;
            Type = type;
        }
    }
}
