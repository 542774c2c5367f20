/*
 * Holds the tag string that marks content controls created for semantic comments.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core
{
    public class EeContentControl
    {
        public static string SemanticCommentTag = "SEMANTIC_COMMENT";
    }
}
