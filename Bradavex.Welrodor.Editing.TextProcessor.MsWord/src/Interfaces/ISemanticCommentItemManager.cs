/*
 * Resource manager over a collection of ISemanticCommentItem entries, offering a names list,
 * lookup by id, a default item, and add, edit and remove operations keyed by id.
 */
using System.Collections.Generic;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface ISemanticCommentItemManager : IResourceManager
    {
        IList<string> GetNames();
        List<ISemanticCommentItem> GetList();
        ISemanticCommentItem GetSemanticCommentItemById(string id);
        ISemanticCommentItem GetDefaultItem();
        void AddItem(ISemanticCommentItem semanticCommentItem);
        void EditItem(string id, ISemanticCommentItem semanticCommentItem);
        void RemoveItem(string id);
    }
}
