using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Extensions
{
    public static class SelectionExtension
    {
        /// <summary>
        /// Jestlize je kurzor na zacatku selection nebo je sekce prazdna, tj. neni oznaceny, pak vraci true.
        /// </summary>
        public static bool IsCollapsed(this Selection selection)
        {
            // True when nothing is selected, that is, when start and end are at the same position.
            return selection.Start == selection.End;
        }
    }
}
