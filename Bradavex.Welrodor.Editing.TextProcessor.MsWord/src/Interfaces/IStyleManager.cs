/*
 * Resource manager that translates style names between local, UI and Word forms and lists style
 * names for a given type string.
 */
using System.Collections.Generic;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface IStyleManager : IResourceManager
    {
        string GetUiName(string localName);
        List<string> GetStylesByType(string type);
        string GetWordName(string uiName);
    }
}
