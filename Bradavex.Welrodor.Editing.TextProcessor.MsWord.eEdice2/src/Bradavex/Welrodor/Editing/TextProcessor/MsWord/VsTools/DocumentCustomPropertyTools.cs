/*
 * Reads, changes and adds custom properties of a Word document by name. Exist, Get and Update all
 * go through Find. Find checks the name and, through Properties, the document. It then returns the
 * first property whose name matches while ignoring case. Add skips that lookup and hands the name
 * straight to the collection.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using NLog;
using Bradavex.Welrodor.TextEditingTools.Commons;
using Document = Microsoft.Office.Interop.Word.Document;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.VsTools
{
    /// <summary>
    /// Custom document properties (File – Properties – Custom) looked up by name.
    /// </summary>
    public static class DocumentCustomPropertyTools
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public static bool Exist(Document document, string name)
        {
            return Find(document, name) != null;
        }

        /// <summary>
        /// Throws <see cref="KeyNotFoundException"/> when the document has no property of that name.
        /// </summary>
        public static DocumentProperty Get(Document document, string name)
        {
            return Find(document, name) ?? throw new KeyNotFoundException(name);
        }

        /// <summary>
        /// Returns false, and changes nothing, when the property does not exist.
        /// </summary>
        public static bool Update(Document document, MsoDocProperties type, string name, object value)
        {
            var property = Find(document, name);
            if (property == null)
            {
                return false;
            }

            property.Type = type;
            property.Value = value;
            return true;
        }

        public static void Add(Document document, MsoDocProperties type, string name, object value)
        {
            // Unlike Update, no existing property is looked up first. The false argument adds the
            // property unlinked to the document's content.
            Properties(document).Add(name, false, type, value);
        }

        private static DocumentProperties Properties(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            return (DocumentProperties)document.CustomDocumentProperties;
        }

        private static DocumentProperty Find(Document document, string name)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(name), name, Logger);
            // Matching is ordinal and ignores case, so a lookup for "paginationvalue" finds
            // "PaginationValue". If more than one property matches, the first in collection order
            // is returned.
            return Properties(document).Cast<DocumentProperty>().FirstOrDefault(p => string.Equals(p.Name, name, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
