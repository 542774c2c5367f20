/*
 * Declares a parameterless Search() that returns its result as a string.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Searching
{
    public interface ISearchProvider
    {
        string Search();
    }
}
