// Stand-in for Office (not Office itself): custom XML parts holding real XML with XPath lookups
// by namespace, and document properties, for the in-memory Word document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Microsoft.Office.Core
{
    public partial interface _IMsoDispObj
    {
    }

    public partial class CustomXMLParts : _CustomXMLParts
    {
        private readonly List<CustomXMLPart> m_parts = new List<CustomXMLPart>();

        internal CustomXMLParts(IEnumerable<CustomXMLPart> parts = null)
        {
            if (parts != null)
                m_parts.AddRange(parts);
        }

        public int Count => m_parts.Count;

        /// <summary>1-based, as Office's collections.</summary>
        public CustomXMLPart this[object Index] => Index is int i && i >= 1 && i <= m_parts.Count
            ? m_parts[i - 1]
            : m_parts.FirstOrDefault(p => p.Id == Index as string) ?? throw new System.Runtime.InteropServices.COMException("Value out of range", unchecked((int)0x80004005));

        /// <summary>
        /// SchemaCollection is ignored, so the XML is never validated against a schema, as Office
        /// does when one is given.
        /// </summary>
        public CustomXMLPart Add(string XML = "", object SchemaCollection = null)
        {
            var part = new CustomXMLPart(this);
            if (!string.IsNullOrEmpty(XML))
                part.Load(XML);
            m_parts.Add(part);
            return part;
        }

        internal void Remove(CustomXMLPart part) => m_parts.Remove(part);

        public CustomXMLPart SelectByID(string Id) => m_parts.FirstOrDefault(p => string.Equals(p.Id, Id, StringComparison.OrdinalIgnoreCase));

        public CustomXMLParts SelectByNamespace(string NamespaceURI) =>
            new CustomXMLParts(m_parts.Where(p => p.NamespaceURI == (NamespaceURI ?? string.Empty)));

        public IEnumerator GetEnumerator() => m_parts.ToList().GetEnumerator();
    }

    public partial class CustomXMLPart : _IMsoDispObj
    {
        private readonly CustomXMLParts m_owner;
        private readonly XmlDocument m_xml = new XmlDocument();

        internal CustomXMLPart(CustomXMLParts owner)
        {
            m_owner = owner;
            Id = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            NamespaceManager = new CustomXMLPrefixMappings(m_xml.NameTable);
        }

        internal void Load(string xml)
        {
            m_xml.LoadXml(xml);
            NamespaceManager.MapPartNamespaces(m_xml);
        }

        public string Id { get; }

        internal string NamespaceURI => m_xml.DocumentElement?.NamespaceURI ?? string.Empty;

        public string XML => m_xml.DocumentElement == null ? string.Empty : m_xml.OuterXml;

        public CustomXMLNode DocumentElement => m_xml.DocumentElement == null ? null : new XmlNodeWrapper(m_xml.DocumentElement, this);

        public CustomXMLPrefixMappings NamespaceManager { get; }

        public void Delete() => m_owner.Remove(this);
    }

    /// <summary>The prefixes XPath can use in a part: ns0, ns1, … for the part's own namespaces, as
    /// Office maps them, and those added by AddNamespace.</summary>
    public partial class CustomXMLPrefixMappings
    {
        internal readonly XmlNamespaceManager Manager;

        internal CustomXMLPrefixMappings(XmlNameTable nameTable)
        {
            Manager = new XmlNamespaceManager(nameTable);
        }

        internal void MapPartNamespaces(XmlDocument xml)
        {
            var namespaces = new[] { xml.DocumentElement.NamespaceURI }.Concat(xml.SelectNodes("//namespace::*").Cast<XmlNode>().Select(n => n.Value))
                .Where(n => n.Length > 0 && n != "http://www.w3.org/XML/1998/namespace").Distinct().ToList();
            for (int i = 0; i < namespaces.Count; i++)
                if (Manager.LookupPrefix(namespaces[i]) == null)
                    Manager.AddNamespace("ns" + i, namespaces[i]);
        }

        public void AddNamespace(string Prefix, string NamespaceURI) => Manager.AddNamespace(Prefix, NamespaceURI);

    }

    internal sealed partial class XmlNodeWrapper : CustomXMLNode
    {
        private readonly XmlNode m_node;
        private readonly CustomXMLPart m_part;

        internal XmlNodeWrapper(XmlNode node, CustomXMLPart part)
        {
            m_node = node;
            m_part = part;
        }

        internal static CustomXMLNode Wrap(XmlNode node, CustomXMLPart part) => node == null ? null : new XmlNodeWrapper(node, part);

        public string BaseName => m_node.LocalName;

        public CustomXMLNodes ChildNodes => new XmlNodesWrapper(m_node.ChildNodes.Cast<XmlNode>().Select(n => new XmlNodeWrapper(n, m_part)));

        public string XML => m_node.OuterXml;

        public void AppendChildSubtree(string XML)
        {
            var fragment = m_node.OwnerDocument.CreateDocumentFragment();
            fragment.InnerXml = XML;
            m_node.AppendChild(fragment);
        }

        public void Delete() => m_node.ParentNode?.RemoveChild(m_node);

        public CustomXMLNode SelectSingleNode(string XPath) => Wrap(m_node.SelectSingleNode(XPath, m_part.NamespaceManager.Manager), m_part);
    }

    internal sealed partial class XmlNodesWrapper : CustomXMLNodes
    {
        private readonly List<CustomXMLNode> m_nodes;

        internal XmlNodesWrapper(IEnumerable<CustomXMLNode> nodes)
        {
            m_nodes = nodes.ToList();
        }

        public IEnumerator GetEnumerator() => m_nodes.GetEnumerator();
    }

    /// <summary>A document's custom or built-in properties.</summary>
    internal sealed partial class WordDocumentProperties : DocumentProperties
    {
        private readonly List<DocumentProperty> m_items = new List<DocumentProperty>();

        public DocumentProperty this[object Index] => (Index is int i ? (i >= 1 && i <= m_items.Count ? m_items[i - 1] : null)
                : m_items.FirstOrDefault(p => string.Equals(p.Name, Index as string, StringComparison.OrdinalIgnoreCase)))
            ?? throw new ArgumentException("Value does not fall within the expected range.");

        /// <summary>
        /// LinkToContent and LinkSource are ignored, so every property stores its own value here;
        /// Office can link a custom property to content in the document.
        /// </summary>
        public DocumentProperty Add(string Name, bool LinkToContent, object Type, object Value, object LinkSource)
        {
            if (m_items.Any(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("A property with this name already exists.");
            var property = new WordDocumentProperty(this)
            {
                Name = Name,
                Type = Type is MsoDocProperties t ? t : MsoDocProperties.msoPropertyTypeString,
            };
            property.Value = Value;
            m_items.Add(property);
            return property;
        }

        internal void Remove(DocumentProperty property) => m_items.Remove(property);

        public IEnumerator GetEnumerator() => m_items.ToList().GetEnumerator();
    }

    internal sealed partial class WordDocumentProperty : DocumentProperty
    {
        private readonly WordDocumentProperties m_owner;
        private object m_value;

        internal WordDocumentProperty(WordDocumentProperties owner)
        {
            m_owner = owner;
        }

        public void Delete() => m_owner.Remove(this);

        public string Name { get; set; }

        /// <summary>Stored in the property's type, as Office converts it.</summary>
        public object Value
        {
            get => m_value;
            set
            {
                var culture = System.Globalization.CultureInfo.InvariantCulture;
                switch (Type)
                {
                    case MsoDocProperties.msoPropertyTypeNumber: m_value = Convert.ToInt32(value, culture); break;
                    case MsoDocProperties.msoPropertyTypeFloat: m_value = Convert.ToDouble(value, culture); break;
                    case MsoDocProperties.msoPropertyTypeBoolean: m_value = Convert.ToBoolean(value, culture); break;
                    case MsoDocProperties.msoPropertyTypeDate: m_value = Convert.ToDateTime(value, culture); break;
                    default: m_value = Convert.ToString(value, culture); break;
                }
            }
        }

        public MsoDocProperties Type { get; set; }
    }
}
