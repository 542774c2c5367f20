/*
 * Two style kinds: character styles and paragraph styles.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public enum StyleCategory
    {
        Character,
        Paragraph
    }
}
