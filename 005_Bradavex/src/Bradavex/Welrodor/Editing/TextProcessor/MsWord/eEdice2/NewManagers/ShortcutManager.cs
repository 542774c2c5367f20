using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Exceptions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
using Bradavex.Welrodor.TextEditingTools.Commons;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers
{
    /// <summary>
    /// Správa klávesových zkratek doplňku. Uložené commandy sladí s třídami commandů
    /// (s atributem <see cref="CommandInfo"/>), povolené commandy s klávesou zaregistruje
    /// v <see cref="CommandBradavexShortCutManager"/> a stisky kláves jim předává
    /// <see cref="ShortCutDispatcher"/>. Zkratky jsou aktivní od vytvoření správce.
    /// </summary>
    public class ShortcutManager : IShortcutManager
    {
        private readonly ICommandRepository m_commandRepository;
        private readonly TemplateRibbon m_templateRibbon;
        private readonly CommandBradavexShortCutManager m_commandShortCutManager = new CommandBradavexShortCutManager();
        private bool m_shortcutsActive;

        public ShortcutManager(ICommandRepository commandRepository, IKeyMap keyMap, TemplateRibbon templateRibbon)
        {
            Guard.ArgumentNotNull(nameof(commandRepository), commandRepository, Logger);
            Guard.ArgumentNotNull(nameof(keyMap), keyMap, Logger);

            m_commandRepository = commandRepository;
            KeyMap = keyMap;
            m_templateRibbon = templateRibbon;
            ShortCutDispatcher = new CommandBradavexShortCutDispatcher(m_commandShortCutManager);

            SynchronizeCommandTypes();
            ActivateShortcuts();
        }

        public IKeyMap KeyMap { get; }

        /// <summary>
        /// Vstup pro stisky kláves z klávesnicového hooku.
        /// </summary>
        public CommandBradavexShortCutDispatcher ShortCutDispatcher { get; }

        /// <summary>
        /// Zahodí neuložené změny a znovu načte commandy ze zdroje.
        /// </summary>
        public void Reload()
        {
            m_commandRepository.Reload();
            SynchronizeCommandTypes();
        }

        public IEnumerable<Command> LoadCommands()
        {
            return m_commandRepository.GetCommands();
        }

        public void UpdateCommand(Command command)
        {
            Guard.ArgumentNotNull(nameof(command), command, Logger);
            m_commandRepository.UpdateCommand(command);
        }

        public void SaveCommands()
        {
            m_commandRepository.Save();
        }

        public void RemoveUnsupportedCommands(Command[] commandListFromSettings, IList<string> supportedShortcutCommandTypes)
        {
            foreach (Command command in commandListFromSettings.Where(c => !supportedShortcutCommandTypes.Contains(c.Type)))
            {
                Logger.Info($"Klávesová zkratka pro nepodporovaný command '{command.Type}' byla odstraněna.");
                m_commandRepository.DeleteCommand(command.Type);
            }
        }

        /// <summary>
        /// Nové typy commandů se uloží bez klávesové zkratky (vypnuté).
        /// </summary>
        public void AddNewlySupportedCommandTypes(IEnumerable<string> newlySupportedCommandTypes)
        {
            foreach (string commandType in newlySupportedCommandTypes)
            {
                Type type = Type.GetType(commandType, true);
                string tag = ((CommandInfo)type.GetCustomAttributes(typeof(CommandInfo), false)[0]).Tag;
                m_commandRepository.InsertCommand(new CommandField(type, false, 0, 0, tag, KeyMap).GetXmlSerializableCommand());
            }
        }

        public void ActivateShortcuts()
        {
            if (m_shortcutsActive)
            {
                throw new ShortcutsAlreadyInitializedException("Klávesové zkratky jsou již aktivovány.");
            }

            var templateChecker = new TemplateChecker();
            foreach (Command command in LoadCommands().Where(c => c.Enabled))
            {
                var commandField = new CommandField(command, KeyMap);
                if (!m_commandShortCutManager.InsertCommand(commandField.ControlKey, commandField.TriggerKey, commandField.CreateInstance(m_templateRibbon, templateChecker)))
                {
                    Logger.Warn($"Klávesovou zkratku {commandField.HumanReadable} pro '{command.Name}' se nepodařilo aktivovat.");
                }
            }

            m_shortcutsActive = true;
        }

        public void DeactivateShortcuts()
        {
            if (!m_shortcutsActive)
            {
                throw new ShortcutsNotInitializedException("Klávesové zkratky nejsou aktivovány.");
            }

            m_commandShortCutManager.RemoveAllCommands();
            m_shortcutsActive = false;
        }

        /// <summary>
        /// Aktivuje zkratky podle aktuálních commandů, ať byly předtím aktivní, nebo ne.
        /// </summary>
        public void ReactivateShortcuts()
        {
            if (m_shortcutsActive)
            {
                DeactivateShortcuts();
            }

            ActivateShortcuts();
        }

        private void SynchronizeCommandTypes()
        {
            IList<string> supportedCommandTypes = SupportedCommandTypes();
            RemoveUnsupportedCommands(LoadCommands().ToArray(), supportedCommandTypes);
            var savedCommandTypes = new HashSet<string>(LoadCommands().Select(c => c.Type));
            AddNewlySupportedCommandTypes(supportedCommandTypes.Where(t => !savedCommandTypes.Contains(t)).ToList());
        }

        /// <summary>
        /// Plná jména tříd commandů v sestavení doplňku, které nesou <see cref="CommandInfo"/>.
        /// </summary>
        private static IList<string> SupportedCommandTypes()
        {
            Type[] types;
            try
            {
                types = typeof(ICommandBradavex).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Types whose base types cannot be loaded in this process are no commands.
                types = e.Types.Where(t => t != null).ToArray();
            }

            // Read from the metadata only: no class is initialised by this filter.
            return types.Where(t => t.IsDefined(typeof(CommandInfo), false)
                                    && t.IsClass && !t.IsAbstract
                                    && t.GetInterfaces().Contains(typeof(ICommandBradavex)))
                        .Select(t => t.FullName)
                        .ToList();
        }

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    }
}
