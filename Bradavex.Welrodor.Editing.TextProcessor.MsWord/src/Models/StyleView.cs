/*
 * An immutable style entry with an id, label and category. IdMember and LabelMember give the names
 * of its two properties for code that refers to them by string.
 */
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class StyleView
    {
        public const string IdMember = "Id";
        public const string LabelMember = "Label";

        public string Id { get; }
        public string Label { get; }
        public StyleCategory Category { get; }

        public StyleView(string id, string label, StyleCategory category)
        {
            Id = id;
            Label = label;
            Category = category;
        }
    }
}
