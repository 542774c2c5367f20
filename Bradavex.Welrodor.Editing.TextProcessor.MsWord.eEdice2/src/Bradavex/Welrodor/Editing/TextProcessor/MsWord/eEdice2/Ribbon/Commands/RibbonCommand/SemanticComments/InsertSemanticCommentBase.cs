/*
 * Abstract base that stores the InsertSemanticCommentCommand passed at construction in a protected
 * field for derived classes to use.
 */
namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments
{
    public abstract class InsertSemanticCommentBase
    {
        protected readonly InsertSemanticCommentCommand InsertSemanticCommentCommand;

        protected InsertSemanticCommentBase(InsertSemanticCommentCommand insertSemanticCommentCommand)
        {
            InsertSemanticCommentCommand = insertSemanticCommentCommand;
        }
    }
}
