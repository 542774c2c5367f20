using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Managers;

namespace Bradavex.Welrodor.Editing.eEdice.Managers
{
    public class CheckingValuesManager : ResourceManagerBase
    {
        public CheckingValuesManager(string assemblyName, string resourceName)
        {
            AssemblyName = assemblyName;
            ResourceName = resourceName;
        }

        /// <summary>
        /// Returns the item names from the first "items" group whose type attribute matches, or an
        /// empty list when no group has that type; every "items" element read before the match needs
        /// a type attribute, and each item needs a name attribute.
        /// </summary>
        public List<string> GetValues(string type)
        {
            return Items
                .Descendants("items")
                .Where(item => item.Attribute("type").Value == type)
                .Take(1)
                .Descendants("item")
                .Select(item => item.Attribute("name").Value)
                .ToList()
                ;
        }
    }
}
