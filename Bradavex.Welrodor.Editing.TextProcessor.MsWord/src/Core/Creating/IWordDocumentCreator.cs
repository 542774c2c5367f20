/*
 * Declares a parameterless Create() that returns an Open XML SDK WordprocessingDocument.
 */
using DocumentFormat.OpenXml.Packaging;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Creating
{
    public interface IWordDocumentCreator
    {
        WordprocessingDocument Create();
    }
}
