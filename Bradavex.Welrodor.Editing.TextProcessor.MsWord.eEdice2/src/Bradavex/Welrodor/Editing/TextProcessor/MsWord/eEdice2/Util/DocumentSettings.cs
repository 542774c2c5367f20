using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using NLog;
using Bradavex.Welrodor.TextEditingTools.AddInSettings.Entity;
using Bradavex.Welrodor.TextEditingTools.AddInSettings.Manager;
using Bradavex.Welrodor.TextEditingTools.Commons;
using Document = Microsoft.Office.Interop.Word.Document;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util
{
    /// <summary>
    /// One settings node of type <typeparamref name="T"/> (named after the class) inside the
    /// document's EediceSettings part. Serialization comes from <see cref="AddInSettings{T}"/>.
    /// </summary>
    public class DocumentSettings<T> : AddInSettings<T>
        where T : AddInSettingsBase, new()
    {
        public const string SettingsPartName = "EediceSettings";
        public const string SettingsNamespace = "http://settings.example/schemas/e-edition/eedice-settings";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly string m_nodeName;

        public DocumentSettings() : base(typeof(T).Name)
        {
            m_nodeName = typeof(T).Name;
        }

        /// <summary>
        /// The document's first part whose root is named EediceSettings, or null.
        /// </summary>
        public CustomXMLPart LoadSettingsXmlPart(Document document)
        {
            Guard.ArgumentNotNull(nameof(document), document, Logger);

            foreach (object item in document.CustomXMLParts)
            {
                if (item is CustomXMLPart part && part.DocumentElement?.BaseName == SettingsPartName)
                {
                    return part;
                }
            }

            return null;
        }

        /// <summary>
        /// The settings node from the document, or a new empty object if the part or node is missing.
        /// </summary>
        public T Load(Document document)
        {
            XElement node = FindNode(LoadSettingsXmlPart(document));
            return node == null ? new T() : Deserialize(node.ToString());
        }

        public bool HasSettingsNode(Document document)
        {
            return FindNode(LoadSettingsXmlPart(document)) != null;
        }

        /// <summary>
        /// Replaces the settings node in the EediceSettings part (other nodes stay), or creates the part.
        /// </summary>
        public void Save(Document document, T settings)
        {
            CustomXMLPart part = LoadSettingsXmlPart(document);
            XElement root = part == null
                ? new XElement(XName.Get(SettingsPartName, SettingsNamespace))
                : XDocument.Parse(part.XML).Root;

            root.Elements().Where(e => e.Name.LocalName == m_nodeName).Remove();
            root.Add(XDocument.Parse(Serialize(settings)).Root);

            part?.Delete();
            document.CustomXMLParts.Add(root.ToString(SaveOptions.DisableFormatting));
            Logger.Debug($"{m_nodeName} saved into {SettingsPartName} of document {document.Name}.");
        }

        private XElement FindNode(CustomXMLPart part)
        {
            if (part == null)
            {
                return null;
            }

            return XDocument.Parse(part.XML).Root.Elements().FirstOrDefault(e => e.Name.LocalName == m_nodeName);
        }
    }
}
