using System.Xml.Serialization;

namespace Bradavex.Welrodor.TextEditingTools.AddInSettings.Entity
{
    /// <summary>
    /// Základní třída pro nastavení doplňku. Obsahuje základní informace o verzi nastavení doplňku.
    /// </summary>
    [XmlRoot("AddInSettings")]
    public class AddInSettingsBase
    {
        /// <summary>
        /// Stored as XML attributes on the root element; a missing attribute deserializes as 0.
        /// </summary>
        [XmlAttribute("MajorVersion")]
        public int MajorVersion { get; set; }

        [XmlAttribute("MinorVersion")]
        public int MinorVersion { get; set; }
    }
}
