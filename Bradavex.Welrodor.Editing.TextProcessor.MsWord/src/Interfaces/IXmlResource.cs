/*
 * Looks up an XML element by id and returns it as a string.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface IXmlResource
    {
        string GetXmlElementById(string id);
    }
}
