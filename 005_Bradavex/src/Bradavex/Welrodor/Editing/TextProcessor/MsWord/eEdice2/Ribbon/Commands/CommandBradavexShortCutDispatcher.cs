using System.Windows.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands
{
    /// <summary>
    /// Předá stisk klávesy s modifikátory commandu, který je pro ni zaregistrován
    /// v <see cref="CommandBradavexShortCutManager"/>. Klávesy mu podává klávesnicový hook doplňku.
    /// </summary>
    public class CommandBradavexShortCutDispatcher
    {
        private readonly CommandBradavexShortCutManager m_shortCutManager;

        public CommandBradavexShortCutDispatcher(CommandBradavexShortCutManager shortCutManager)
        {
            m_shortCutManager = shortCutManager;
        }

        /// <summary>
        /// Vyhledá command pro kombinaci modifikátorů a klávesy; jiné kombinace než Ctrl,
        /// Ctrl + Shift a Ctrl + Alt žádný command nemají.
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
        /// Spustí command zaregistrovaný pro stisknutou kombinaci.
        /// </summary>
        /// <returns>True, pokud byl command nalezen a spuštěn (stisk se pak dál nepředává).</returns>
        public bool ExecuteCommandByKey(ControlKey controlKey, Keys key)
        {
            ICommandBradavex command = SearchCommandByKey(controlKey, key);
            if (command == null)
            {
                return false;
            }

            Logger.Debug($"Klávesová zkratka {controlKey} + {key}: {command.GetType().FullName}");
            command.Execute();
            return true;
        }

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    }
}
