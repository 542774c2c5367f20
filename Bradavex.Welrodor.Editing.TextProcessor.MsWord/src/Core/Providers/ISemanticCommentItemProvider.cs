/*
 * Groups three operations on ISemanticCommentItem entries: Init(), List() returning a modifiable
 * IList, and Save(); the interface itself sets no call order.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Providers
{
    public interface ISemanticCommentItemProvider
    {
        void Init();
        IList<ISemanticCommentItem> List();
        void Save();
    }
}
