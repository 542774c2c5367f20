using System.Collections.Generic;
using System.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories;

/// <summary>
/// Owns the passed context and disposes it. Insert, update and delete change only the in-memory
/// context until Save is called.
/// </summary>
public class CommandRepository : ICommandRepository, System.IDisposable
{
    private readonly CommandContext m_context;
    private bool m_disposed;

    public CommandRepository(CommandContext context)
    {
        m_context = context;
    }
    /// <summary>
    /// Znovu načte data ze zdroje.
    /// </summary>
    public void Reload()
    {
        m_context.LoadData();
    }

    /// <summary>
    /// Vrátí všechny dostupné hodnoty commandů v XML.
    /// </summary>
    /// <returns>Dostupné hodnoty commandů.</returns>
    public IEnumerable<Command> GetCommands()
    {
        // ToList returns a new list, so callers can iterate it while the context's collection is
        // later changed.
        return m_context.Commands.ToList();
    }

    /// <summary>
    /// Vrací konkrétní command hodnotu podle daného tagu.
    /// </summary>
    /// <param name="commandTag">Tag, podle kterého má repozitář command vrátit v XML.</param>
    /// <returns>Hodnota command.</returns>
    public Command GetCommandByTag(string commandTag)
    {
        // Matches Tag case-insensitively under the current culture and skips null entries and null
        // tags. Returns null when nothing matches; SingleOrDefault throws when two commands share
        // a tag.
        return (from c in m_context.Commands where c != null && c.Tag != null && c.Tag.Equals(commandTag, System.StringComparison.CurrentCultureIgnoreCase) select c).SingleOrDefault();
    }

    /// <summary>
    /// Vloží novou command hodnotu.
    /// </summary>
    public void InsertCommand(Command command)
    {
        m_context.Commands.Add(command);
    }

    /// <summary>
    /// Aktualizuje command hodnotu.
    /// </summary>
    /// <param name="updatedCommand">Command hodnota, která se má aktualizovat.</param>
    public void UpdateCommand(Command updatedCommand)
    {
        // The old entry is found by Type, not Tag, under a case-insensitive comparison. More than
        // one match throws here, before anything is removed or added.
        Command oldCommand = (from c in m_context.Commands where c != null && c.Type != null && c.Type.Equals(updatedCommand.Type, System.StringComparison.CurrentCultureIgnoreCase) select c).SingleOrDefault();
        m_context.Commands.Remove(oldCommand);
        m_context.Commands.Add(updatedCommand);
    }

    /// <summary>
    /// Smaže command hodnotu.
    /// </summary>
    /// <param name="commandType">Typ command hodnoty, která se má smazat.</param>
    public void DeleteCommand(string commandType)
    {
        // Deletes by Type. Two entries with the same Type make SingleOrDefault throw, and the
        // collection stays unchanged.
        Command command = (from c in m_context.Commands where c != null && c.Type != null && c.Type.Equals(commandType, System.StringComparison.CurrentCultureIgnoreCase) select c).SingleOrDefault();
        m_context.Commands.Remove(command);
    }

    /// <summary>
    /// Uloží změny kontextu do XML.
    /// </summary>
    public void Save()
    {
        // The in-memory changes made by the other methods are persisted only by this call.
        m_context.SaveChanges();
    }

    protected virtual void Dispose(bool disposing)
    {
        // The flag makes repeated Dispose calls do nothing. The context is disposed at most once,
        // and only on the explicit Dispose path.
        if (!m_disposed)
            if (disposing)
                m_context.Dispose();
        m_disposed = true;
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
