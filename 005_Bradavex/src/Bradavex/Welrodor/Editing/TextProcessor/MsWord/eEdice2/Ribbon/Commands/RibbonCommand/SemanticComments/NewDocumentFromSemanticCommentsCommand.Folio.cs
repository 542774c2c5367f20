using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers;
using MSWord = Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments
{
    public partial class NewDocumentFromSemanticCommentsCommand
    {
        /// <summary>
        /// Paginace (folio) na konci rozsahu, jak ji hledá i přehled komentářů, nebo prázdný řetězec.
        /// </summary>
        private static string FindLastFolio(MSWord.Range range)
        {
            return SemanticCommentOverviewManager.FindLastFolio(range);
        }
    }
}
