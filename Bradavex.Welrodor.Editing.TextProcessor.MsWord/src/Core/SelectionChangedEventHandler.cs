/*
 * Delegate type for callbacks that receive a Word interop Selection object.
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core
{
    public delegate void SelectionChanged(Selection selection);
}
