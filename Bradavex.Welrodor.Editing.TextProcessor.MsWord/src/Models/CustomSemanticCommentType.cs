/*
 * A plain record of a user-defined comment type: its id, name, abbreviation and description.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    public class CustomSemanticCommentType
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Abbr { get; set; }
        public string Description { get; set; }
    }
}
