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
    /// Jeden uzel nastavení typu <typeparamref name="T"/> (pojmenovaný podle třídy) uvnitř části
    /// EediceSettings dokumentu. Serializaci přebírá z <see cref="AddInSettings{T}"/>.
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
        /// První část dokumentu, jejíž kořen se jmenuje EediceSettings, nebo null.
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
        /// Uzel nastavení z dokumentu, nebo nový prázdný objekt, pokud část či uzel chybí.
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
        /// Nahradí uzel nastavení v části EediceSettings (ostatní uzly zůstanou), nebo část vytvoří.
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
