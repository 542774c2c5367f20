using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;

namespace Bradavex.Welrodor.Editing.eEdice.Managers
{
    /// <summary>
    /// Translates style names between the UI and Word, from the resource
    /// <c>&lt;styles&gt;&lt;items type="character|paragraph"&gt;&lt;item name="UI name" wordName="Word name"/&gt;</c>.
    /// A name that the resource does not list comes back unchanged.
    /// </summary>
    public class StyleManager : ResourceManagerBase, IStyleManager
    {
        public StyleManager(string assemblyName, string resourceName)
        {
            AssemblyName = assemblyName;
            ResourceName = resourceName;
        }

        public string GetUiName(string localName)
        {
            return FindItem("wordName", localName)?.Attribute("name").Value ?? localName;
        }

        public string GetWordName(string uiName)
        {
            return FindItem("name", uiName)?.Attribute("wordName").Value ?? uiName;
        }

        /// <summary>
        /// Returns the Word names of the styles of the type ("character" or "paragraph").
        /// </summary>
        public List<string> GetStylesByType(string type)
        {
            return Items
                .Descendants("items")
                .Where(items => (string)items.Attribute("type") == type)
                .Descendants("item")
                .Select(item => item.Attribute("wordName").Value)
                .ToList();
        }

        private XElement FindItem(string attributeName, string value)
        {
            return Items.Descendants("item").FirstOrDefault(item => (string)item.Attribute(attributeName) == value);
        }
    }
}
