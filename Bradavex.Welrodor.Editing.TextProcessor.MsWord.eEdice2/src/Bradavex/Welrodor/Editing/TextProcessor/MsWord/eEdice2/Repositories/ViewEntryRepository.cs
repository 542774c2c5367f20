/*
 * Wraps a ViewEntryContext. Reads return entries from its ViewEntries collection, and insert and
 * delete change that collection in memory. Only Save writes changes, through SaveChanges.
 * Disposing the repository disposes the context it was given.
 */
using System.Collections.Generic;
using System.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories
{
    /// <summary>
    /// The hidden ribbon elements of the view settings file. Owns the passed context and disposes
    /// it; changes reach the file only through Save.
    /// </summary>
    public class ViewEntryRepository : IViewEntryRepository
    {
        private readonly ViewEntryContext m_context;
        private bool m_disposed;

        public ViewEntryRepository(ViewEntryContext context)
        {
            m_context = context;
        }

        public IEnumerable<ViewEntry> GetViewEntries()
        {
            // ToList returns a new list, so callers can iterate it while entries are inserted or
            // deleted.
            return m_context.ViewEntries.ToList();
        }

        public ViewEntry GetViewEntryById(string viewEntryId)
        {
            // Ids match ignoring case, and null entries or entries without an id are skipped.
            // Returns null when nothing matches.
            return m_context.ViewEntries.FirstOrDefault(v => v?.Id != null && v.Id.Equals(viewEntryId, System.StringComparison.OrdinalIgnoreCase));
        }

        public void InsertViewEntry(ViewEntry viewEntry)
        {
            m_context.ViewEntries.Add(viewEntry);
        }

        public void DeleteViewEntry(string viewEntryId)
        {
            m_context.ViewEntries.Remove(GetViewEntryById(viewEntryId));
        }

        public void Save()
        {
            m_context.SaveChanges();
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns any later Dispose call into a no-op for the context.
            if (!m_disposed && disposing)
                m_context.Dispose();
            m_disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
