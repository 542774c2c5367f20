using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification
{
    /// <summary>
    /// Inserts semantic comments (with a locked copy of the selected text) into the active document.
    /// </summary>
    public interface IInsertCommentsAndContentControls
    {
        void InsertSemanticComment(ISemanticCommentItem commentItem);
    }
}
