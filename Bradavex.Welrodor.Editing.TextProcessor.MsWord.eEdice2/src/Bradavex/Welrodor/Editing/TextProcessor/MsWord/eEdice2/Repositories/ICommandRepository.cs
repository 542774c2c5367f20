/*
 * Disposable store of Command settings supporting reload, listing, insert, update and save. Lookup
 * keys on a command tag, but deletion keys on a command type.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories
{
    public interface ICommandRepository : System.IDisposable
    {
        void Reload();

        IEnumerable<Command> GetCommands();

        Command GetCommandByTag(string commandTag);

        void InsertCommand(Command command);

        void UpdateCommand(Command command);

        void DeleteCommand(string commandType);

        void Save();
    }
}
