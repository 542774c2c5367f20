using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers;
using MSWord = Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments
{
    public partial class NewDocumentFromSemanticCommentsCommand
    {
        /// <summary>
        /// The pagination (folio) at the end of the range, as the comment overview finds it, or "".
        /// </summary>
        private static string FindLastFolio(MSWord.Range range)
        {
            return SemanticCommentOverviewManager.FindLastFolio(range);
        }
    }
}
