/*
 * Builds the list of ribbon controls the user may hide by taking the eEdice tab's XML from the
 * dynamic ribbon and keeping each descendant element whose getVisible attribute names the
 * visibility callback and that has an id. Each kept element becomes a checked entry, named by its
 * label or else its id, and sorted into one of three groups by its element kind and its onAction
 * handler. A missing or empty tab XML gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Ribbon;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Providers
{
    /// <summary>
    /// Lists the ribbon elements the user may hide: every control of the eEdice tab whose
    /// visibility is asked through ZnackovaniGetVisible_Callback, grouped as paragraph styles,
    /// character styles or whole groups.
    /// </summary>
    public class StandardRibbonStylesProvider : IRibbonStylesProvider
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private const string TAB_ID = "eEdiceTab";
        private const string VISIBILITY_CALLBACK = "ZnackovaniGetVisible_Callback";
        private const string PARAGRAPH_STYLES_GROUP_NAME = "Odstavcové styly";
        private const string CHARACTER_STYLES_GROUP_NAME = "Znakové styly";
        private const string GROUPS_GROUP_NAME = "Skupiny";

        private readonly DynamicRibbon m_dynamicRibbon;

        public StandardRibbonStylesProvider(DynamicRibbon dynamicRibbon)
        {
            Guard.ArgumentNotNull(nameof(dynamicRibbon), dynamicRibbon, Logger);
            m_dynamicRibbon = dynamicRibbon;
        }

        public List<ViewEntry> LoadRibbonStyles()
        {
            var tabXml = m_dynamicRibbon.GetXmlElementById(TAB_ID);
            if (string.IsNullOrEmpty(tabXml))
            {
                return new List<ViewEntry>();
            }

            // Descendants covers every nesting depth, so a group and the buttons inside it both
            // appear if both carry the callback, in document order. Elements without an id are
            // dropped, since the id keys the entry. Every entry starts checked.
            return XElement.Parse(tabXml).Descendants()
                .Where(e => (string)e.Attribute("getVisible") == VISIBILITY_CALLBACK && e.Attribute("id") != null)
                .Select(e => new ViewEntry
                {
                    Id = (string)e.Attribute("id"),
                    Name = (string)e.Attribute("label") ?? (string)e.Attribute("id"),
                    GroupName = GetGroupName(e),
                    Checked = true
                })
                .ToList();
        }

        private static string GetGroupName(XElement element)
        {
            if (element.Name.LocalName == "group")
            {
                return GROUPS_GROUP_NAME;
            }

            // For example, an onAction of "ApplyParagraphStyle" goes to paragraph styles. A
            // missing onAction becomes an empty string, so the element counts as a character
            // style. Contains is case-sensitive.
            return ((string)element.Attribute("onAction") ?? string.Empty).Contains("Paragraph")
                ? PARAGRAPH_STYLES_GROUP_NAME
                : CHARACTER_STYLES_GROUP_NAME;
        }
    }
}
