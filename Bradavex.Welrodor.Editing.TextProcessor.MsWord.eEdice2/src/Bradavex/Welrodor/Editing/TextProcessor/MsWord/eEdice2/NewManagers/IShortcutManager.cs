/*
 * Manages keyboard shortcut commands and their KeyMap. Commands are loaded, updated one at a time
 * and saved. Settings lists are pruned of unsupported command types or extended with newly
 * supported ones. Shortcuts can be activated, deactivated or reactivated.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers
{
    public interface IShortcutManager
    {
        void Reload();
        IKeyMap KeyMap { get; }
        IEnumerable<Command> LoadCommands();
        void UpdateCommand(Command command);
        void SaveCommands();
        void RemoveUnsupportedCommands(Command[] commandListFromSettings, IList<string> supportedShortcutCommandTypes);
        void AddNewlySupportedCommandTypes(IEnumerable<string> newlySupportedCommandTypes);
        void ActivateShortcuts();
        void DeactivateShortcuts();
        void ReactivateShortcuts();
    }
}
