using System.Collections.Generic;
using System.Xml.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel
{
    /// <summary>
    /// Root of the shortcut file (ShortcutProps.xml).
    /// </summary>
    [XmlRoot("Shortcuts")]
    public class Shortcuts
    {
        [XmlElement("Command")]
        public List<Command> Commands { get; set; } = new List<Command>();
    }
}
