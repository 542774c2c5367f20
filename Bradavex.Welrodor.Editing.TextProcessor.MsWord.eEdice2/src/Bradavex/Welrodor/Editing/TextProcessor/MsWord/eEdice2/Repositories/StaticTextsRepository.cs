/*
 * Gives read access to static texts held in a StaticTextsContext by id, can save that context, and
 * disposes that context when the repository itself is disposed.
 */
using System;
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories;

public class StaticTextsRepository : IStaticTextsRepository, IDisposable
{
    private readonly StaticTextsContext _context;
    private bool _disposed;

    public StaticTextsRepository(StaticTextsContext context)
    {
        _context = context;
    }

    public IEnumerable<string> GetTextIds()
    {
        return _context.Texts.Keys;
    }

    public StaticText GetTextById(string textId)
    {
        // A missing id does not throw: TryGetValue leaves result at its default value, and that
        // value is returned.
        _context.Texts.TryGetValue(textId, out var result);
        return result;
    }

    public void Save()
    {
        _context.SaveChanges();
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
                _context.Dispose();
        }

        // This flag is set even when disposing is false, so a later Dispose(true) will not dispose
        // the context.
        _disposed = true;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
