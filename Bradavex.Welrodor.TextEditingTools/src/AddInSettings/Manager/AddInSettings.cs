/*
 * Stores add-in settings of type T as a custom XML part inside a Word document, and reads,
 * versions and removes that part. A part belongs to this instance when the local name of its root
 * element equals the part name chosen at construction. Serialize writes that same name as the root
 * element through an XmlRootAttribute override, so the part that CreateAddInSettingsCustomXmlPart
 * adds is the one the lookups find. Every lookup walks the document's CustomXMLParts in order and
 * acts only on the first matching part.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Word;
using NLog;
using Bradavex.Welrodor.TextEditingTools.AddInSettings.Entity;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.TextEditingTools.AddInSettings.Manager
{
    /// <summary>
    /// T must derive from AddInSettingsBase, so MajorVersion and MinorVersion are there for
    /// CurrentAddInSettingsVersion to copy.
    /// </summary>
    public class AddInSettings<T> : IAddInSettings<T>
        where T : AddInSettingsBase
    {
        private const string DefaultAddInSettingsPartName = "AddInSettings";
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The root element name is used both to write the part and to recognise it, and it stays
        /// fixed for the life of the instance.
        /// </summary>
        private readonly string m_addInSettingsPartName;

        // XmlSerializer built with a root override makes a new assembly each time, which is never
        // unloaded, so one serializer is kept for each part name (per T, as the class is generic).
        private static readonly ConcurrentDictionary<string, XmlSerializer> Serializers = new ConcurrentDictionary<string, XmlSerializer>();

        /// <summary>
        /// Several settings types can share one document, each under its own root name, by giving
        /// each instance a different name.
        /// </summary>
        public AddInSettings(string addInSettingsPartName)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(addInSettingsPartName), addInSettingsPartName, Logger);

            m_addInSettingsPartName = addInSettingsPartName;
        }

        /// <summary>
        /// The default equals the XmlRoot name declared on AddInSettingsBase.
        /// </summary>
        public AddInSettings()
        {
            m_addInSettingsPartName = DefaultAddInSettingsPartName;
        }

        public bool CreateAddInSettingsCustomXmlPart(Document document, T initXml)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);
            Guard.ArgumentNotNull(nameof(initXml), initXml, Logger);

            // A second part with the same root name is refused, because every lookup stops at the
            // first match and a later part would never be read.
            if (HasAddInSettingsCustomXmlPart(document))
            {
                Logger.Info($"Cannot create AddInSettings CustomXmlPart in document {document.Name}. AddInSettings already exist.");
                return false;
            }

            var customXmlPartsCollection = document.CustomXMLParts;
            // The initial settings are stored as the serialized XML string, and the part object
            // that Add returns is not kept.
            customXmlPartsCollection.Add(Serialize(initXml));

            Logger.Info($"Creating AddInSettings CustomXmlPart in document {document.Name}");
            return true;
        }

        public bool HasAddInSettingsCustomXmlPart(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);

            var customXMLParts = document.CustomXMLParts;
            var enumerator = customXMLParts.GetEnumerator();

            while (enumerator.MoveNext())
            {
                // Items that are not a CustomXMLPart are skipped rather than cast, so an
                // unexpected entry does not end the search.
                if (!(enumerator.Current is Microsoft.Office.Core.CustomXMLPart customXmlPart))
                    continue;

                // BaseName is the local name of the root element without its namespace prefix, so
                // prefixes play no part in the match.
                var addInSettingRootElementName = customXmlPart.DocumentElement.BaseName;

                if (addInSettingRootElementName != m_addInSettingsPartName)
                    continue;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when no matching part exists; otherwise it deserializes the whole part just
        /// to copy its two version numbers.
        /// </summary>
        public AddInSettingsVersion CurrentAddInSettingsVersion(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);

            var customXMLParts = document.CustomXMLParts;
            var enumerator = customXMLParts.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (!(enumerator.Current is Microsoft.Office.Core.CustomXMLPart customXmlPart))
                    continue;

                var addInSettingRootElementName = customXmlPart.DocumentElement.BaseName;

                if (addInSettingRootElementName != m_addInSettingsPartName)
                    continue;

                var addinSettings = Deserialize(customXmlPart.XML);
                return new AddInSettingsVersion
                {
                    MajorVersion = addinSettings.MajorVersion,
                    MinorVersion = addinSettings.MinorVersion,
                };
            }

            return null;
        }

        public bool DeleteAddInSettingsCustomXmlPart(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);

            // This check runs the same search as the loop below; its purpose here is to log why
            // nothing was deleted and return false early.
            if (!HasAddInSettingsCustomXmlPart(document))
            {
                Logger.Info($"Cannot delete AddInSettings CustomXmlPart in document {document.Name}. AddInSettings does not exist.");
                return false;
            }

            var customXMLParts = document.CustomXMLParts;
            var enumerator = customXMLParts.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (!(enumerator.Current is Microsoft.Office.Core.CustomXMLPart customXmlPart))
                    continue;

                var addInSettingRootElementName = customXmlPart.DocumentElement.BaseName;

                if (addInSettingRootElementName != m_addInSettingsPartName)
                    continue;

                Logger.Info($"Deleting AddInSetting CustomXmlPart in document {document.Name}");
                // Only the first matching part is removed; any later part with the same root name
                // stays in the document.
                customXmlPart.Delete();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when the document has no matching part, so callers must check the result
        /// before using it.
        /// </summary>
        public T GetAddInSettingsCustomXmlPartXml(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);

            var customXMLParts = document.CustomXMLParts;
            var enumerator = customXMLParts.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (!(enumerator.Current is Microsoft.Office.Core.CustomXMLPart customXmlPart))
                    continue;

                var addInSettingRootElementName = customXmlPart.DocumentElement.BaseName;

                if (addInSettingRootElementName != m_addInSettingsPartName)
                    continue;

                return Deserialize(customXmlPart.XML);
            }

            return null;
        }

        public string Serialize(T addInSettingsObject)
        {
            Guard.ArgumentNotNull(nameof(addInSettingsObject), addInSettingsObject, Logger);

            // The serializer is looked up by part name, so the written root element is
            // m_addInSettingsPartName and not the type's own XmlRoot.
            var xmlSerializer = Serializers.GetOrAdd(m_addInSettingsPartName, name => new XmlSerializer(typeof(T), new XmlRootAttribute(name)));

            using (var writer = new StringWriter())
            {
                xmlSerializer.Serialize(writer, addInSettingsObject);
                // XmlSerializer writing to a StringWriter declares utf-16 as the encoding in the
                // XML declaration.
                return writer.ToString();
            }
        }

        /// <summary>
        /// Deserializuje XML ze vstupního stringu.
        /// </summary>
        /// <param name="addInSettingXml">XML řetězec</param>
        /// <returns>Objekt XML</returns>
        public T Deserialize(string addInSettingXml)
        {
            Guard.ArgumentNotNullOrEmpty(nameof(addInSettingXml), addInSettingXml, Logger);

            // This must use the same root override as Serialize; XmlSerializer throws
            // InvalidOperationException when the root element of the input has a different name.
            var xmlSerializer = Serializers.GetOrAdd(m_addInSettingsPartName, name => new XmlSerializer(typeof(T), new XmlRootAttribute(name)));

            using (var reader = new StringReader(addInSettingXml))
            {
                return (T)xmlSerializer.Deserialize(reader);
            }
        }
    }
}
