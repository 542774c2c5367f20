using System.Windows.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands
{
    /// <summary>
    /// Passes a key press with modifiers to the command registered for it in
    /// <see cref="CommandBradavexShortCutManager"/>. The add-in's keyboard hook feeds it the keys.
    /// </summary>
    public class CommandBradavexShortCutDispatcher
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly CommandBradavexShortCutManager m_shortCutManager;

        public CommandBradavexShortCutDispatcher(CommandBradavexShortCutManager shortCutManager)
        {
            m_shortCutManager = shortCutManager;
        }

        /// <summary>
        /// Finds the command for a modifier and key combination; combinations other than Ctrl,
        /// Ctrl + Shift and Ctrl + Alt have no command.
        /// </summary>
        public ICommandBradavex SearchCommandByKey(ControlKey controlKey, Keys key)
        {
            switch (controlKey)
            {
                case ControlKey.Control:
                    return m_shortCutManager.SearchControlCommandByKey(key);
                case ControlKey.Control | ControlKey.Shift:
                    return m_shortCutManager.SearchShiftCommandByKey(key);
                case ControlKey.Control | ControlKey.Alt:
                    return m_shortCutManager.SearchAltCommandByKey(key);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs the command registered for the pressed combination.
        /// </summary>
        /// <returns>True if a command was found and run (the press is then not passed on).</returns>
        public bool ExecuteCommandByKey(ControlKey controlKey, Keys key)
        {
            ICommandBradavex command = SearchCommandByKey(controlKey, key);
            if (command == null)
            {
                return false;
            }

            Logger.Debug($"Shortcut {controlKey} + {key}: {command.GetType().FullName}");
            command.Execute();
            return true;
        }
    }
}
