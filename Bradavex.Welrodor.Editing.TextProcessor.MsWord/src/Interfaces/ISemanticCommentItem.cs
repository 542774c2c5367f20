/*
 * A single semantic-comment entry: identifier and display strings, two boolean flags, and label
 * text produced for insertion.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface ISemanticCommentItem
    {
        string Id { get; set; }
        string UiName { get; set; }
        string Label { get; set; }
        bool IsDefault { get; set; }
        bool CopySelection { get; set; }
        string GetLabelForInserting();
    }
}
