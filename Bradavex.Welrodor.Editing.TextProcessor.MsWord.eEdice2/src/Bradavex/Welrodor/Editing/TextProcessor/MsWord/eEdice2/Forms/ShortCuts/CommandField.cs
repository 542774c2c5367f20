/*
 * Wraps one serializable Command record with typed accessors for the shortcut settings. It is
 * built either from a command class plus chosen keys, or around a record loaded from settings.
 * GetXmlSerializableCommand hands that same record back for saving, HumanReadable labels it
 * through the key map, and CreateInstance turns it into a live command by reflection.
 */
using System;
using System.Windows.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts
{
    public class CommandField : ICommandBradavexFactory, IComparable
    {
        private readonly Command m_command;
        protected const string ErrorMessage = "Vyskytla se chyba v konfiguraci klávesových zkratek.";
        private readonly IKeyMap m_keyMap;
        
        public CommandField(Type type, bool enabled, ControlKey controlKey, Keys triggerKey, string tag, IKeyMap keyMap)
        {
            m_keyMap = keyMap;
            // The type's first declared attribute must be CommandInfo, or the indexing or the cast
            // throws. Name has a fixed namespace prefix removed where it occurs and is otherwise
            // unchanged.
            m_command = new Command
            {
                Category = ((CommandInfo)type.GetCustomAttributes(false)[0]).Category,
                ControlKey = (int)controlKey,
                Enabled = enabled,
                Name = ((CommandInfo)type.GetCustomAttributes(false)[0]).Name.Replace("Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice.Ribbon.Commands.RibbonCommand.", ""),
                TriggerKey = (int) triggerKey,
                Type = type.FullName,
                Tag = ((CommandInfo)type.GetCustomAttributes(false)[0]).Tag
            };
        }

        public CommandField(Command command, IKeyMap keyMap)
        {
            m_command = command;
            m_keyMap = keyMap;
        }

        /// <summary>
        /// Type.GetType with a name that is not assembly-qualified can return null, and
        /// CreateInstance then reports that as a configuration error.
        /// </summary>
        public Type Type => Type.GetType(m_command.Type);

        public string CommandName => m_command.Name;

        public string Category => m_command.Category;

        public ControlKey ControlKey => (ControlKey)m_command.ControlKey;


        public Keys TriggerKey => (Keys)m_command.TriggerKey;

        public bool Enabled => m_command.Enabled;

        public string Tag => m_command.Tag;

        public ICommandBradavex CreateInstance(object param, object param2 = null)
        {
            try
            {
           
            // The target type needs a constructor taking two arguments. Any failure, including an
            // unresolved type, is logged, shown in a dialog and turned into a null result.
            return (ICommandBradavex)Activator.CreateInstance(Type, new[]{param, param2});
            }
            catch (Exception e)
            {
                Logger.Error(e, ErrorMessage);
                Dialogs.ShowMessage(ErrorMessage, null, "Chybná konfigurace klávesových zkratek. (log)", DialogType.Error);
                return null;
            }
        }

        public Command GetXmlSerializableCommand()
        {
            // Returns the wrapped instance itself, so its current values are the ones that get
            // saved.
            return m_command;
        }

        public string HumanReadable
        {
            get
            {
                var controlKeys = string.Empty;
                // Any other ControlKey value leaves the prefix empty.
                switch (ControlKey)
                {
                    case ControlKey.Control:
                        controlKeys = "Ctrl";
                        break;
                    case ControlKey.ControlAlt:
                        controlKeys = "Ctrl + Alt";
                        break;
                    case ControlKey.ControlShift:
                        controlKeys = "Ctrl + Shift";
                        break;
                }

                var triggerKeys = m_keyMap?.FindByKeys(TriggerKey)?.CzechKeyboardLabel ?? string.Empty;

                // Example: an enabled ControlShift command whose trigger label is "A" gives "Ctrl
                // + Shift + A". A disabled command gives an empty string. A trigger missing from
                // the map leaves only the prefix and " + ".
                return Enabled ? $"{controlKeys} + {triggerKeys}" : string.Empty;
            }
        }

        public int CompareTo(object obj)
        {
            // obj must be a non-null CommandField. Sorting is by command name in the current
            // culture.
            return string.Compare(CommandName, ((CommandField)obj).CommandName, StringComparison.CurrentCulture);
        }

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    }

    
}
