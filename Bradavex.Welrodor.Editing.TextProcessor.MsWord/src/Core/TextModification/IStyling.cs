/*
 * Pairs applying a Word Style to a Range with reading a Range's current Style.
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification
{
    public interface IStyling
    {
        void ApplyStyle(Range range, Style style);
        Style SelectCurrentStyle(Range range);
    }
}
