/*
 * Tests the shortcut manager for the Word add-in. Each test that needs a manager first writes a
 * ShortcutProps.xml of saved commands into its own temporary folder, then builds a ShortcutManager
 * that reads that file through a CommandRepository. The tests check four things: how saved
 * commands are merged with the command classes found in code, how key presses are looked up and
 * executed through the manager's ShortCutDispatcher, how nested deactivation and activation keep
 * shortcuts off, and how a keypad key is converted into Word's key code. The nested
 * ICommandBradavex classes are registered by their assembly-qualified names, so the manager can
 * find them in this test assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands.RibbonCommand.Marking.CharacterStyle;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.Properties.Impl;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    /// <summary>
    /// Mono cannot initialise TemplateRibbon (WPF fields), and reflection cannot pass even a null
    /// into a (TemplateRibbon, ITemplateChecker) constructor, so the real command classes are
    /// checked up to their registration data; key presses are taken by the command classes below,
    /// built by the same CommandField.CreateInstance.
    /// </summary>
    public class ShortcutTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so each test gets its own
        /// folder named by a GUID (format "N" gives 32 hex digits with no hyphens), and Dispose
        /// deletes it afterwards.
        /// </summary>
        private readonly string m_directory = Path.Combine(Path.GetTempPath(), "ShortcutTests_" + Guid.NewGuid().ToString("N"));

        private ShortcutManager CreateManager(params Command[] savedCommands)
        {
            // The folder must exist before PropsWriter writes into it; the manager reads the file
            // only after it has been written, so the saved commands are what it finds on disk.
            Directory.CreateDirectory(m_directory);
            string path = Path.Combine(m_directory, "ShortcutProps.xml");
            var shortcuts = new Shortcuts();
            // Called with no arguments, an empty Commands list is written, so the manager starts
            // with no saved entries.
            shortcuts.Commands.AddRange(savedCommands);
            new PropsWriter<Shortcuts>().Write(path, shortcuts, new XmlStreamSerializer<Shortcuts>());

            return new ShortcutManager(new CommandRepository(new CommandContext(new Uri(path))), KeyMap.Factory.Create(), null);
        }

        private static Command Shortcut<T>(ControlKey controlKey, Keys triggerKey, bool enabled)
        {
            // Type is the assembly-qualified name so the nested test classes can be resolved, and
            // Name is the short name; for example Shortcut<CtrlCommand>(ControlKey.Control,
            // Keys.B, true) gives Name "CtrlCommand" and TriggerKey (int)Keys.B = 66.
            return new Command { Type = typeof(T).AssemblyQualifiedName, Name = typeof(T).Name, ControlKey = (int)controlKey, TriggerKey = (int)triggerKey, Enabled = enabled };
        }

        [Fact]
        public void SavedCommandsAreLoadedAndMatchedToTheCommandClasses()
        {
            // Only the full name is saved here, and the loaded entry is later matched by that
            // exact string, so the saved Type value is kept as written.
            string tucne = typeof(SetCharacterStyleTucne).FullName;
            ShortcutManager manager = CreateManager(
                new Command { Type = "Bradavex.Welrodor.Zrusene.Command", Name = "zrušený" },
                new Command { Type = tucne, Name = "uložený", Tag = "tucne" });

            // The assertions below expect three things. A saved entry whose type does not exist is
            // dropped. A saved entry for an existing class keeps its saved Name. A class with no
            // saved entry is added with its own category and tag.
            Command[] commands = manager.LoadCommands().ToArray();

            Assert.DoesNotContain(commands, c => c.Type == "Bradavex.Welrodor.Zrusene.Command");
            Assert.Equal("uložený", Assert.Single(commands, c => c.Type == tucne).Name);
            Command added = Assert.Single(commands, c => c.Type == typeof(ObnovitZnak).FullName);
            // A command added from code rather than from the file comes in switched off, with both
            // key codes zero.
            Assert.Equal(("Značkování - Obnovit Znak", "Standardní písmo odstavce2", false, 0, 0),
                         (added.Category, added.Tag, added.Enabled, added.ControlKey, added.TriggerKey));
        }

        [Fact]
        public void KeyPressesReachTheCommandsRegisteredForThem()
        {
            ShortcutManager manager = CreateManager();
            // Three registrations share trigger keys on purpose: B under two different modifiers,
            // and D on a command that is switched off.
            manager.UpdateCommand(Shortcut<CtrlCommand>(ControlKey.Control, Keys.B, true));
            manager.UpdateCommand(Shortcut<CtrlAltCommand>(ControlKey.ControlAlt, Keys.B, true));
            manager.UpdateCommand(Shortcut<DisabledCommand>(ControlKey.Control, Keys.D, false));
            // The dispatcher is read and searched only after ReactivateShortcuts, once all three
            // updates are in place.
            manager.ReactivateShortcuts();
            CommandBradavexShortCutDispatcher dispatcher = manager.ShortCutDispatcher;

            // The same trigger key B resolves to two different classes, so the lookup depends on
            // the modifier and key together. Ctrl+D finds nothing because that command is
            // disabled, and Alt+B finds nothing because it was never registered.
            Assert.IsType<CtrlCommand>(dispatcher.SearchCommandByKey(ControlKey.Control, Keys.B));
            Assert.IsType<CtrlAltCommand>(dispatcher.SearchCommandByKey(ControlKey.ControlAlt, Keys.B));
            Assert.Null(dispatcher.SearchCommandByKey(ControlKey.Control, Keys.D));
            Assert.Null(dispatcher.SearchCommandByKey(ControlKey.Alt, Keys.B));

            // ExecuteCommandByKey returns true when a command was found and run, and false when no
            // command is bound, as with Ctrl+Shift+B.
            Assert.True(dispatcher.ExecuteCommandByKey(ControlKey.ControlAlt, Keys.B));
            Assert.False(dispatcher.ExecuteCommandByKey(ControlKey.ControlShift, Keys.B));
            // Executed is static and never reset, so the count of 1 holds only if no other code in
            // the run executes CtrlAltCommand.
            Assert.Equal(1, CtrlAltCommand.Executed);
        }

        [Fact]
        public void ShortcutsStayOffWhileAnyWindowThatSwitchedThemOffIsOpen()
        {
            ShortcutManager manager = CreateManager();
            manager.UpdateCommand(Shortcut<CtrlCommand>(ControlKey.Control, Keys.B, true));
            manager.ReactivateShortcuts();

            // An update window, then About over it; About closes first.
            manager.DeactivateShortcuts();
            // Two deactivations need two activations. After the first activation the lookup still
            // returns null, and only the second one brings CtrlCommand back.
            manager.DeactivateShortcuts();
            manager.ActivateShortcuts();
            Assert.Null(manager.ShortCutDispatcher.SearchCommandByKey(ControlKey.Control, Keys.B));
            manager.ActivateShortcuts();
            Assert.IsType<CtrlCommand>(manager.ShortCutDispatcher.SearchCommandByKey(ControlKey.Control, Keys.B));

            // A background update window closed without being shown, then Settings closed with its
            // Close button (reactivated twice): nothing throws and the shortcuts stay on.
            manager.ReactivateShortcuts();
            manager.DeactivateShortcuts();
            manager.ReactivateShortcuts();
            manager.ReactivateShortcuts();
            // This last activation has no unmatched deactivation left, and the test requires that
            // it neither throws nor leaves the shortcuts off.
            manager.ActivateShortcuts();
            Assert.IsType<CtrlCommand>(manager.ShortCutDispatcher.SearchCommandByKey(ControlKey.Control, Keys.B));
        }

        [Fact]
        public void AKeypadKeyIsBoundInWordByItsKeypadCode()
        {
            // Word's codes: Ctrl 512, keypad 1 97 (the top-row 1 is 49).
            Assert.Equal(512 + 97, KeysWdKeyConverter.CreateKeyCode(new Microsoft.Office.Interop.Word.Application(), ControlKey.Control, Keys.NumPad1));
        }

        public void Dispose()
        {
            // Tests that never call CreateManager never create the folder, hence the existence
            // check; the recursive delete also removes the XML file inside.
            if (Directory.Exists(m_directory))
                Directory.Delete(m_directory, true);
        }

        /// <summary>
        /// Each nested class takes two arguments to fit the two-argument constructor shape that
        /// CommandField.CreateInstance uses.
        /// </summary>
        public sealed class CtrlCommand(object templateRibbon, object templateChecker) : ICommandBradavex
        {
            public TemplateRibbon Execute() => null;
        }

        public sealed class CtrlAltCommand(object templateRibbon, object templateChecker) : ICommandBradavex
        {
            /// <summary>
            /// The manager creates the instance itself, so the test reads the call count through
            /// this static field.
            /// </summary>
            public static int Executed;

            public TemplateRibbon Execute()
            {
                Executed++;
                return null;
            }
        }

        /// <summary>
        /// This class is only ever registered with Enabled false, to show that a disabled shortcut
        /// is not found.
        /// </summary>
        public sealed class DisabledCommand(object templateRibbon, object templateChecker) : ICommandBradavex
        {
            public TemplateRibbon Execute() => null;
        }
    }
}
