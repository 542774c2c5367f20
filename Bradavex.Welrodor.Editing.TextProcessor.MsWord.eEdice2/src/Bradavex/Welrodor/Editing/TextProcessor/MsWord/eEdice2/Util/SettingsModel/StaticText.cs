using System.Collections.Generic;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel
{
    /// <summary>
    /// A text shipped in the StaticTexts folder (e.g. a dedication): id is the file name, label
    /// the root's label attribute.
    /// </summary>
    public class StaticText
    {
        public string Id { get; set; }

        public string Label { get; set; }

        public List<StaticTextParagraph> Paragraphs { get; } = new List<StaticTextParagraph>();
    }
}
