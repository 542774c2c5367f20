namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel
{
    /// <summary>
    /// A run of a static text: Name is the style ("text" for the standard font), Uri the
    /// hyperlink target if any.
    /// </summary>
    public class StaticTextRun
    {
        public StaticTextRun(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Content { get; set; }

        public string Uri { get; set; }
    }
}
