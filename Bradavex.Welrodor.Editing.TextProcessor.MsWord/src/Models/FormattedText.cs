/*
 * A piece of text paired with the name of a character style to apply and an optional link target.
 * The text and style are fixed at construction, while Uri can be changed later.
 */
using NLog;
using System;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    /// <summary>
    /// Structure represents text snippet with some format.
    /// </summary>
    public class FormattedText
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public FormattedText(string text, string characterStyleName, string uri = null)
        {
            // Only null text is refused, so an empty string is accepted; the style name must also
            // be non-empty.
            Guard.ArgumentNotNull(nameof(text), text, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(characterStyleName), characterStyleName, Logger);

            Text = text;
            CharacterStyleName = characterStyleName;
            Uri = uri;
        }

        public string Text { get; }
        public string CharacterStyleName { get; }
        public string Uri { get; set; }
    }
}
