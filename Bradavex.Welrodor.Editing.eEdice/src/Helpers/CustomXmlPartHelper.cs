/*
 * Reads, creates and replaces Word custom XML parts, handing their contents back as LINQ to XML
 * documents. GetOrCreateCustomXmlPart and SaveCustomXmlPart share one lookup: first by part id,
 * then by namespace, but only when exactly one part has that namespace. Saving never edits a part
 * in place. It deletes the part it finds and adds a new one built from the current XDocument.
 * GetElementValueFromCustomXmlPart looks up by id only and searches a fixed namespace.
 */
using Microsoft.Office.Core;
using System.Linq;
using System.Xml.Linq;
using Word = Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.eEdice.Helpers
{
    internal static class CustomXmlPartHelper
    {
        /// <summary>
        /// Returns null on success, with the element text in value. A missing part or element gives
        /// a non-null message and leaves value null.
        /// </summary>
        public static string GetElementValueFromCustomXmlPart(Word.Document document, string xmlPartId, string elementName, out string value)
        {
            var notFoundMessageFormat = @"Položku '{0}' nelze najít.";

            value = null;
            CustomXMLPart customXMLPart = document.CustomXMLParts.SelectByID(xmlPartId);
            if (customXMLPart == null)
            {
                return notFoundMessageFormat;
            }

            var ns = (XNamespace)"http://www.transcriptions.example/schemata/prepisy.xsd";
            var root = XDocument.Parse(customXMLPart.DocumentElement.XML).Root;

            // Only the first matching descendant at any depth is read. elementName is always taken
            // in the fixed namespace above.
            var item = root.Descendants(ns + elementName).FirstOrDefault();
            if (item == null)
            {
                return notFoundMessageFormat;
            }

            value = item.Value;

            return null;
        }

        public static XDocument GetOrCreateCustomXmlPart(Word.Document document, string xmlPartId, XDocument defaultValue, string @namespace)
        {
            var xDocument = defaultValue;

            var xmlPart = GetCustomXmlPart(document, xmlPartId, @namespace);
            if (xmlPart == null)
            {
                // When no part exists, the defaultValue instance itself is stored and returned.
                // Edits to it reach the document only through a later SaveCustomXmlPart.
                AddCustomXmlPart(document, defaultValue, @namespace);
            }
            else
            {
                xDocument = XDocument.Parse(xmlPart.DocumentElement.XML);
            }

            return xDocument;
        }

        private static void AddCustomXmlPart(Word.Document document, XDocument defaultValue, string @namespace)
        {
            CustomXMLPart customXmlPart = document.CustomXMLParts.Add(defaultValue.ToString(SaveOptions.OmitDuplicateNamespaces));
            // Registers the "ns" prefix for the part's namespace on the new part.
            customXmlPart.NamespaceManager.AddNamespace("ns", @namespace);
        }

        private static CustomXMLPart GetCustomXmlPart(Word.Document document, string xmlPartId, string @namespace)
        {
            var xmlPart = document.CustomXMLParts.SelectByID(xmlPartId);
            if (xmlPart != null)
                return xmlPart;

            var xmlParts = document.CustomXMLParts.SelectByNamespace(@namespace);
            // Office collections are 1-based, so item 1 is the only match. Zero or several parts
            // with this namespace return null, and GetOrCreateCustomXmlPart then adds a new part.
            if (xmlParts.Count == 1)
                return xmlParts[1];

            return null;
        }

        /// <summary>
        /// Saving replaces the stored part: the part found by id or namespace is deleted and a new
        /// one is added from the current document.
        /// </summary>
        public static bool SaveCustomXmlPart(Word.Document document, string xmlPartId, XDocument xDocument, string @namespace)
        {
            var xmlPart = GetCustomXmlPart(document, xmlPartId, @namespace);
            if (xmlPart != null)
            {
                xmlPart.Delete();
            }
            AddCustomXmlPart(document, xDocument, @namespace);

            // Returns true on every path.
            return true;
        }

    }
}
