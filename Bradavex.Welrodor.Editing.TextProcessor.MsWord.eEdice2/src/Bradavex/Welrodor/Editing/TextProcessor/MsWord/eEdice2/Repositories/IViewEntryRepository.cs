/*
 * Disposable store of ViewEntry items keyed by string id. It lists, finds, inserts, deletes and
 * saves, with no update operation.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories
{
    public interface IViewEntryRepository : System.IDisposable
    {
        IEnumerable<ViewEntry> GetViewEntries();
        ViewEntry GetViewEntryById(string viewEntryId);
        void InsertViewEntry(ViewEntry viewEntry);
        void DeleteViewEntry(string viewEntryId);
        void Save();
    }
}
