using System.Text;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Properties;
using MSWord = Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.SemanticComments
{
    public partial class NewDocumentFromSemanticCommentsCommand
    {
        /// <summary>
        /// Text posledního úseku rozsahu ve znakovém stylu foliace (paginace), nebo prázdný
        /// řetězec, pokud v rozsahu žádná paginace není.
        /// </summary>
        internal static string FindLastFolio(MSWord.Range range)
        {
            MSWord.Characters characters = range.Characters;
            var folio = new StringBuilder();

            for (int i = characters.Count; i >= 1; i--)
            {
                MSWord.Range character = characters[i];
                if ((character.get_Style() as MSWord.Style)?.NameLocal == Resources.StyleName_Foliace)
                {
                    folio.Insert(0, character.Text);
                }
                else if (folio.Length > 0)
                {
                    break;
                }
            }

            return folio.ToString();
        }
    }
}
