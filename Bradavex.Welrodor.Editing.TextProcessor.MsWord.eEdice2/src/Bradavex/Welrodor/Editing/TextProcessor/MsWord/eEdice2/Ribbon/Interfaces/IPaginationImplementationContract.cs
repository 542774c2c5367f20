/*
 * Pagination counter operations mirroring the Bible contract, plus decrement. Insertion returns a
 * bool, while the reset, load, save and step operations return strings.
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Interfaces
{
    public interface IPaginationImplementationContract
    {
        string NextPaginationPropertyName { get; }
        
        bool InsertPaginationNumber();
        string ResetPaginationNumberToDefault();
        string LoadNextPaginationNumber(Document doc);
        string SaveNextPaginationNumber(Document doc);
        string IncrementPaginationNumber();
        string DecrementPaginationNumber();
    }
}
