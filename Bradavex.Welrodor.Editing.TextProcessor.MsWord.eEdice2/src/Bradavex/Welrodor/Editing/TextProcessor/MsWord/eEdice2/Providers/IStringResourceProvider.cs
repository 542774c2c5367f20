/*
 * Returns a string value for a given key.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Providers
{
    public interface IStringResourceProvider
    {
        string Value(string key);
    }
}
