/*
 * Serves ribbon XML read from an assembly's embedded text resource: either the whole text, or the
 * outer XML of an element picked by its id attribute. The text is loaded on first use and kept.
 * Because an empty result counts as not loaded, a missing resource is looked up again on every
 * call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Ribbon
{
    /// <summary>
    /// Modifies a ribbon XML based on an id.
    /// </summary>
    public class DynamicRibbon : IXmlResource
    {
        private readonly string m_ribbonXmlSource;
        private readonly Assembly m_callingAssembly;
        private readonly TextResourceReader m_textResourceReader;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private string m_ribbonXml;
        private const string ATTRIBUTE_ID_NAME = "id";

        public DynamicRibbon(TextResourceReader textResourceReader, string ribbonXmlSource, Assembly callingAssembly)
        {
            Guard.ArgumentNotNull(nameof(textResourceReader), textResourceReader, Logger);
            Guard.ArgumentNotNull(nameof(callingAssembly), callingAssembly, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(ribbonXmlSource), ribbonXmlSource, Logger);

            m_textResourceReader = textResourceReader;
            m_callingAssembly = callingAssembly;
            m_ribbonXmlSource = ribbonXmlSource;
        }

        private void LoadRibbon()
        {
            m_ribbonXml = m_textResourceReader.Read(m_ribbonXmlSource, m_callingAssembly);
        }

        public string GetXmlElementById(string id)
        {
            // The constant's value is passed as the argument name reported for an invalid id.
            Guard.ArgumentNotNullOrEmpty(ATTRIBUTE_ID_NAME, id, Logger);

            if (string.IsNullOrEmpty(m_ribbonXml))
            {
                LoadRibbon();
            }

            var result = string.Empty;
            if (string.IsNullOrEmpty(m_ribbonXml))
            {
                // The ribbon XML was not found: no element has the id.
                return (result);
            }

            using (XmlReader xmlReader = XmlReader.Create(new StringReader(m_ribbonXml)))
            {
                while (xmlReader.Read())
                {
                    // Non-element nodes and elements without the attribute give null and are
                    // skipped.
                    string idFromXml = xmlReader.GetAttribute(ATTRIBUTE_ID_NAME);
                    if(idFromXml != null)
                    {
                        // The id is compared ignoring case, so "MyTab" finds id="mytab".
                        if (!string.IsNullOrEmpty(idFromXml) && idFromXml.Equals(id, StringComparison.OrdinalIgnoreCase)) {        
                            // ReadOuterXml moves the reader past the element, so its descendants
                            // are not scanned. The loop then continues, so a later matching
                            // element that the reader reaches replaces this result.
                            result = xmlReader.ReadOuterXml();
                        }
                    }
                }
            }

            // Returns an empty string when no element matched.
            return (result);
        }

        public string GetRibbonXml()
        {
            if (string.IsNullOrEmpty(m_ribbonXml))
            {
                LoadRibbon();
            }

            return m_ribbonXml;
        }
    }
}
