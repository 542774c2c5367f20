/*
 * Keeps keyboard shortcut bindings for commands, grouped by modifier combination. The constructor
 * creates one key-to-command map each for Control, Control+Shift and Control+Alt. Callers add or
 * remove a binding by combination and key, then look it up through the search method for that
 * combination, which returns null when nothing is bound.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands
{
    public class CommandBradavexShortCutManager
    {
        private readonly Dictionary<ControlKey, Dictionary<Keys, ICommandBradavex>> m_commandMaps =
            new Dictionary<ControlKey, Dictionary<Keys, ICommandBradavex>>();

        public CommandBradavexShortCutManager()
        {
            m_commandMaps.Add(ControlKey.Control | ControlKey.Alt, new Dictionary<Keys, ICommandBradavex>());
            m_commandMaps.Add(ControlKey.Control, new Dictionary<Keys, ICommandBradavex>());
            m_commandMaps.Add(ControlKey.Control | ControlKey.Shift, new Dictionary<Keys, ICommandBradavex>());
        }

        /// <summary>
        /// Returns the field itself, so a caller that changes this dictionary changes the bindings
        /// the search methods see.
        /// </summary>
        public Dictionary<ControlKey, Dictionary<Keys, ICommandBradavex>> CommandMaps => m_commandMaps;

        private bool InsertCommand(Keys key, ICommandBradavex commandBradavex, Dictionary<Keys, ICommandBradavex> keyMap)
        {
            // A key that is already bound keeps its first command, and the new one is rejected
            // with false.
            if (keyMap.ContainsKey(key))
            {
                return false;
            }

            keyMap.Add(key, commandBradavex);
            return true;
        }

        public bool InsertCommand(ControlKey controlKey, Keys triggerKey, ICommandBradavex commandBradavex)
        {
            if (commandBradavex == null)
            {
                return false;
            }

            // Only the three combinations added in the constructor have maps. Any other controlKey
            // makes this indexer throw KeyNotFoundException, whereas RemoveCommand returns false.
            return InsertCommand(triggerKey, commandBradavex, m_commandMaps[controlKey]);
        }

        public bool RemoveCommand(ControlKey controlKey, Keys triggerKey)
        {
            if (!m_commandMaps.ContainsKey(controlKey))
            {
                return false;
            }

            return m_commandMaps[controlKey].Remove(triggerKey);
        }

        public void RemoveAllCommands()
        {
            // Clears each inner map but keeps the three combination entries, so later inserts and
            // searches still find a map.
            foreach (var commandMap in m_commandMaps)
            {
                commandMap.Value.Clear();
            }
        }

        public ICommandBradavex SearchControlCommandByKey(Keys key)
        {
            return SearchCommandByKey(key, m_commandMaps[ControlKey.Control]);
        }

        public ICommandBradavex SearchShiftCommandByKey(Keys key)
        {
            // The Shift key pressed on its own never resolves to a command, even if one is bound
            // to it.
            if (key == Keys.ShiftKey)
            {
                return null;
            }

            return SearchCommandByKey(key, m_commandMaps[ControlKey.Control | ControlKey.Shift]);
        }

        public ICommandBradavex SearchAltCommandByKey(Keys key)
        {
            return SearchCommandByKey(key, m_commandMaps[ControlKey.Control | ControlKey.Alt]);
        }

        private ICommandBradavex SearchCommandByKey(Keys key, Dictionary<Keys, ICommandBradavex> commandMap)
        {
            ICommandBradavex commandBradavex = null;
            // On a miss TryGetValue leaves the out value null, so an unbound key gives null rather
            // than an exception.
            commandMap.TryGetValue(key, out commandBradavex);
            return commandBradavex;
        }
    }
}
