/*
 * Loads the semantic comment items from an XML resource and keeps them as a list in memory, which
 * the other methods query and edit. ResourceManagerBase does the resource reading. LoadResources
 * rebuilds the list from its Items, so queries made before it see an empty list. AddItem, EditItem
 * and RemoveItem change only the in-memory list, and a later LoadResources discards those changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.eEdice.Managers
{
    /// <summary>
    /// Keeps the predefined semantic comment items, read from the resource
    /// <c>&lt;items&gt;&lt;item id uiName label isDefault copySelection/&gt;</c>.
    /// </summary>
    public class SemanticCommentItemManager : ResourceManagerBase, ISemanticCommentItemManager
    {
        /// <summary>
        /// Starts empty, so GetNames and GetList return empty lists, and the lookups return null,
        /// until LoadResources runs.
        /// </summary>
        private List<ISemanticCommentItem> m_items = new List<ISemanticCommentItem>();

        public SemanticCommentItemManager(string assemblyName, string resourceName)
        {
            // The base class reads the resource named by these two properties when LoadResources
            // runs.
            AssemblyName = assemblyName;
            ResourceName = resourceName;
        }

        public override void LoadResources()
        {
            // Runs before Items is read. The assignment below replaces the whole list, including
            // items added or edited since the last load.
            base.LoadResources();
            m_items = Items.Descendants("item").Select(CreateItem).ToList();
        }

        /// <summary>
        /// A missing attribute gives a null string or false. An isDefault or copySelection value
        /// that XmlConvert cannot read as a boolean (accepted: "true", "false", "1", "0") throws
        /// FormatException and aborts the load.
        /// </summary>
        private static ISemanticCommentItem CreateItem(XElement item)
        {
            return new SemanticCommentItem
            {
                Id = (string)item.Attribute("id"),
                UiName = (string)item.Attribute("uiName"),
                Label = (string)item.Attribute("label"),
                IsDefault = (bool?)item.Attribute("isDefault") ?? false,
                CopySelection = (bool?)item.Attribute("copySelection") ?? false
            };
        }

        public IList<string> GetNames()
        {
            return m_items.Select(item => item.UiName).ToList();
        }

        public List<ISemanticCommentItem> GetList()
        {
            // Returns a new list, so adding to it or removing from it leaves the manager
            // unchanged; the items themselves are shared.
            return m_items.ToList();
        }

        public ISemanticCommentItem GetSemanticCommentItemById(string id)
        {
            // AddItem does not check ids, so duplicates are possible. The first match wins, and
            // null means no match.
            return m_items.FirstOrDefault(item => item.Id == id);
        }

        public ISemanticCommentItem GetDefaultItem()
        {
            // If several items are marked default, the first in list order wins. If none is, the
            // result is null.
            return m_items.FirstOrDefault(item => item.IsDefault);
        }

        public void AddItem(ISemanticCommentItem semanticCommentItem)
        {
            m_items.Add(semanticCommentItem);
        }

        public void EditItem(string id, ISemanticCommentItem semanticCommentItem)
        {
            // Only the first item with this id is replaced. An unknown id leaves the list
            // unchanged.
            var index = m_items.FindIndex(item => item.Id == id);
            if (index >= 0)
            {
                m_items[index] = semanticCommentItem;
            }
        }

        public void RemoveItem(string id)
        {
            // Removes every item with the id, unlike EditItem, which touches only the first.
            m_items.RemoveAll(item => item.Id == id);
        }
    }
}
