namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Models
{
    /// <summary>
    /// A piece of text to insert with the style it gets: the style's UI name, or its Word name
    /// when that is known already, and an optional hyperlink target.
    /// </summary>
    public class FormattedTextInfo
    {
        public FormattedTextInfo(string text, string styleUiName, string styleWordName = null, string uri = null)
        {
            Text = text;
            StyleUiName = styleUiName;
            StyleWordName = styleWordName;
            Uri = uri;
        }

        public string Text { get; }

        public string StyleUiName { get; }

        public string StyleWordName { get; }

        public string Uri { get; }
    }
}
