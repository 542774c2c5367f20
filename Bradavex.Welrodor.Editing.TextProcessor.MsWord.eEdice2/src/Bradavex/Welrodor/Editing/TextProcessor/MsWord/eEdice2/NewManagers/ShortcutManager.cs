using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    /// Manages the add-in's keyboard shortcuts. Saved commands are matched with the command
    /// classes (carrying <see cref="CommandInfo"/>), enabled commands are registered with their key
    /// in <see cref="CommandBradavexShortCutManager"/>, and <see cref="ShortCutDispatcher"/> hands
    /// key presses to them. Shortcuts are active from the manager's creation.
    /// </summary>
    public class ShortcutManager : IShortcutManager
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly ICommandRepository m_commandRepository;
        private readonly TemplateRibbon m_templateRibbon;
        private readonly CommandBradavexShortCutManager m_commandShortCutManager = new CommandBradavexShortCutManager();
        // Windows open that switched the shortcuts off; they work again once the last one closes.
        private int m_deactivations;

        public ShortcutManager(ICommandRepository commandRepository, IKeyMap keyMap, TemplateRibbon templateRibbon)
        {
            Guard.ArgumentNotNull(nameof(commandRepository), commandRepository, Logger);
            Guard.ArgumentNotNull(nameof(keyMap), keyMap, Logger);

            m_commandRepository = commandRepository;
            KeyMap = keyMap;
            m_templateRibbon = templateRibbon;
            ShortCutDispatcher = new CommandBradavexShortCutDispatcher(m_commandShortCutManager);

            SynchronizeCommandTypes();
            ReactivateShortcuts();
        }

        public IKeyMap KeyMap { get; }

        /// <summary>
        /// Entry point for key presses from the keyboard hook.
        /// </summary>
        public CommandBradavexShortCutDispatcher ShortCutDispatcher { get; }

        /// <summary>
        /// Drops unsaved changes and reloads the commands from the source.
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
                Logger.Info($"Shortcut for unsupported command '{command.Type}' was removed.");
                m_commandRepository.DeleteCommand(command.Type);
            }
        }

        /// <summary>
        /// New command types are saved without a shortcut (disabled).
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

        /// <summary>
        /// Called as a window that switched the shortcuts off closes; a call with none open
        /// changes nothing.
        /// </summary>
        public void ActivateShortcuts()
        {
            if (m_deactivations == 0 || --m_deactivations > 0)
            {
                return;
            }

            var templateChecker = new TemplateChecker();
            foreach (Command command in LoadCommands().Where(c => c.Enabled))
            {
                var commandField = new CommandField(command, KeyMap);
                if (!m_commandShortCutManager.InsertCommand(commandField.ControlKey, commandField.TriggerKey, commandField.CreateInstance(m_templateRibbon, templateChecker)))
                {
                    Logger.Warn($"Shortcut {commandField.HumanReadable} for '{command.Name}' could not be activated.");
                }
            }
        }

        public void DeactivateShortcuts()
        {
            if (m_deactivations++ == 0)
            {
                m_commandShortCutManager.RemoveAllCommands();
            }
        }

        /// <summary>
        /// Like <see cref="ActivateShortcuts"/>, but registers the current commands anew when the
        /// shortcuts are on.
        /// </summary>
        public void ReactivateShortcuts()
        {
            if (m_deactivations == 0)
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
        /// Full names of the add-in's command classes that carry <see cref="CommandInfo"/>.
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
    }
}
