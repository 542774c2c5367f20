/*
 * Verse-number operations like the pagination contract, but every reset, load, save and step
 * operation returns an int rather than a string.
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Interfaces
{
    public interface IVerseImplementationContract
    {
        string NextVersePropertyName { get; }
        bool InsertVerseNumber();
        int ResetVerseNumberToDefault();
        int LoadNextVerseNumber(Document doc);
        int SaveNextVerseNumber(Document doc);
        int IncrementVerseNumber();
        int DecrementVerseNumber();
    }
}
