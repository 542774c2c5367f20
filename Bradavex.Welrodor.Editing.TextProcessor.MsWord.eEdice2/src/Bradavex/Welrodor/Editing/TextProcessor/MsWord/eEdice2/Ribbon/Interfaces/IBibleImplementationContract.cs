/*
 * Inserts, resets and increments a Bible number, and loads or saves the next one for a Word
 * Document; each returns a string.
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Interfaces
{
    public interface IBibleImplementationContract
    {
        string NextBiblePropertyName { get; }
        string InsertBibleNumber();
        string ResetBibleNumberToDefault();
        string LoadNextBibleNumber(Document doc);
        string SaveNextBibleNumber(Document doc);
        string IncrementBibleNumber();
    }
}
