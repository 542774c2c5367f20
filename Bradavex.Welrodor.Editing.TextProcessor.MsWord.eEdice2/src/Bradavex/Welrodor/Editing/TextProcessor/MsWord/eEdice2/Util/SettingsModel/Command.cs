using System.Xml.Serialization;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel
{
    /// <summary>
    /// One keyboard shortcut as stored in the shortcut file: the command class, its labels, the
    /// modifier flags (<see cref="Forms.ShortCuts.ControlKey"/>) and the WinForms key.
    /// </summary>
    [XmlRoot("Command")]
    public class Command
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("category")]
        public string Category { get; set; }

        [XmlAttribute("tag")]
        public string Tag { get; set; }

        [XmlAttribute("controlKey")]
        public int ControlKey { get; set; }

        [XmlAttribute("triggerKey")]
        public int TriggerKey { get; set; }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        public Command DeepCopy()
        {
            return (Command)MemberwiseClone();
        }
    }
}
