/*
 * Disposable contract that loads data and saves changes, returning a bool.
 */
using System;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts
{
    public interface IDataContext : IDisposable
    {
        bool SaveChanges();
        void LoadData();
    }
}
