using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification
{
    /// <summary>
    /// Vkládání sémantických komentářů (s uzamčenou kopií vybraného textu) do aktivního dokumentu.
    /// </summary>
    public interface IInsertCommentsAndContentControls
    {
        void InsertSemanticComment(ISemanticCommentItem commentItem);
    }
}
