/*
 * Kinds of non-printing marks: paragraphs, spaces, tabs, fields and comments.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public enum NonPrintingCharacters
    {
       Paragraphs,
       Spaces,
       Tabs,
       Fields,
       Comments
    }
}
