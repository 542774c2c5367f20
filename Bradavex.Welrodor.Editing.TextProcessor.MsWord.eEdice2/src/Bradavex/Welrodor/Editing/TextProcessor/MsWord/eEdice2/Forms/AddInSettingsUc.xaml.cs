/*
 * Backs a settings panel with two tabs: one where the user picks which ribbon items stay visible,
 * and one where the user assigns Ctrl or Ctrl+Alt key combinations to commands. Both tabs are
 * lists built from the two injected managers and grouped through their default collection views.
 * Check-box and shortcut edits change those lists or the shortcut manager in memory and set a
 * shared modified flag. Save writes both tabs at once and clears the flag. Switching tabs offers
 * to save, then reloads both lists, so unsaved edits never carry over from one tab to the other.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NLog;
using JetBrains.Annotations;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Annotations;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Exceptions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Ribbon.Commands;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;
using Bradavex.Welrodor.TextEditingTools.Commons;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Control = System.Windows.Controls.Control;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Interakční logika pro AddInSettingsUc.xaml
    /// </summary>
    public partial class AddInSettingsUc : UserControl
    {
        /// <summary>
        /// Shared by every instance. It receives the guard failures from the constructor and the
        /// close error.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        // Managers
        private readonly IRibbonVisibilityManager m_ribbonVisibilityManager;
        /// <summary>
        /// Set once in the constructor. Every later load, save, reload and shortcut update goes
        /// through these two managers.
        /// </summary>
        private readonly IShortcutManager m_shortcutManager;

        // UI Variables
        private bool m_settingsModified;


        // View Tab variables
        private ObservableCollection<ViewEntry> m_availableStyleCollection;

        // Shortcuts Tab variables
        private ObservableCollection<CommandField> m_availableShortcutCollection;
        /// <summary>
        /// Set by the list selection handler and read by the assign and disable handlers. It is
        /// null whenever the shortcut list has no selection.
        /// </summary>
        private CommandField m_selectedCommandField;


        /// <summary>
        /// Both managers must be non-null. The checks run before InitializeComponent, so a missing
        /// manager never gets a half-built panel. The user sees an error box, and the exception is
        /// rethrown to the caller.
        /// </summary>
        public AddInSettingsUc(
                               IRibbonVisibilityManager ribbonVisibilityManager,
                               IShortcutManager shortcutManager
                              )
        {
            try
            {
                Guard.ArgumentNotNull(nameof(ribbonVisibilityManager), ribbonVisibilityManager, Logger);
                Guard.ArgumentNotNull(nameof(shortcutManager), shortcutManager, Logger);
            }
            catch (ArgumentNullException)
            {
                // The text tells the user where the log directory is. The exception caught here is
                // rethrown unchanged on the next line.
                MessageBox.Show($"Doplněk se nepodařilo zcela načíst. Pošlete prosím obsah (skrytého) adresáře\n\n%userprofile%\\AppData\\Roaming\\Bradavex\\eEdice\\logs\n\nna adresu podpora@example.com\n\n(Cestu nemusíte opisovat, celý text lze zkopírovat pomocí Ctrl+C.)", "eEdice", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }

            InitializeComponent();
            // Kept hidden until a command is selected, because disabling needs
            // m_selectedCommandField.
            DisableShortcut.Visibility = Visibility.Hidden;

            // The managers must be stored before the two Init calls below, because both of them
            // read these fields.
            m_ribbonVisibilityManager = ribbonVisibilityManager;
            m_shortcutManager = shortcutManager;

            InitViewData();
            InitShortcutTab();
            TabControl.SelectedItem = ViewTab;

            // Resets the flag and disables Save, so a freshly opened panel starts with nothing to
            // save.
            SetModified(false);

            Logger.Info("AddInSettings UserControl initialized.");
        }

        /// <summary>
        /// Buildnutí observable kolekce prvků, které mají být zobrazeny na
        /// ribbonu.
        /// </summary>
        private void InitViewData()
        {
            // Each call builds a new collection and replaces the ItemsSource, so any unsaved check
            // state from earlier is dropped.
            m_availableStyleCollection = new ObservableCollection<ViewEntry>(m_ribbonVisibilityManager.LoadRibbonStyles());

            ViewListView.ItemsSource = m_availableStyleCollection;

            if (!(CollectionViewSource.GetDefaultView(ViewListView.ItemsSource) is CollectionView view))
                return;

            // Groups by the property named by this string. If ViewEntry's property is renamed,
            // grouping stops with no compile error.
            PropertyGroupDescription groupDescription = new PropertyGroupDescription("GroupName");
            view.GroupDescriptions.Add(groupDescription);
        }

        /// <summary>
        /// Handler pro kliknutí na hlavní checkbox v kategorii
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckBox_OnClick(object sender, RoutedEventArgs e)
        {
            // Marks the panel modified before anything else, even when the entry turns out to have
            // no sub-items.
            SetModified(true);

            CheckBox ch = sender as CheckBox;
            ViewEntry entry = ch?.DataContext as ViewEntry;

            // A top-level entry with no sub-items only toggles itself, through its binding.
            if (entry?.SubItems == null || entry.SubItems.Count == 0)
                return;

            foreach (ViewEntry subEntry in entry.SubItems)
            {
                // pokud je příznak zaškrtnut, je hodnota vypočtena jako true (zaškrtnuto), jinak je false (nezaškrtnuto)
                subEntry.Checked = ch.IsChecked == true;
            }

            // Redraws the rows so the sub-item check boxes show the values just pushed down from
            // the parent.
            ViewListView?.Items.Refresh();
        }

        /// <summary>
        /// Handler pro kliknutí na vedlejší checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubItemCheckBox_OnClick(object sender, RoutedEventArgs e)
        {
            // Marks modified even when the clicked entry has no parent and nothing else changes.
            SetModified(true);

            CheckBox ch = sender as CheckBox;
            ViewEntry entry = ch?.DataContext as ViewEntry;

            if (entry?.Parent == null)
                return;

            bool isNoneChecked = true;
            bool isAllChecked = true;

            // siblingEntry iterates over the siblings of the clicked item (itself included). When
            // every sibling is checked, the parent is checked; when none is, the parent is
            // unchecked. A mixed state leaves the parent unchanged.
            foreach (ViewEntry siblingEntry in entry.Parent.SubItems)
            {
                // Both flags start true and can only be cleared. After the loop, all checked
                // leaves isAllChecked true and none checked leaves isNoneChecked true; for
                // example, [checked, unchecked] clears both flags.
                if (siblingEntry.Checked && isNoneChecked)
                    isNoneChecked = false;

                if (!siblingEntry.Checked && isAllChecked)
                    isAllChecked = false;
            }

            if (isAllChecked)
            {
                entry.Parent.Checked = true;
                ViewListView.Items.Refresh();
            }

            if (isNoneChecked)
            {
                entry.Parent.Checked = false;
                ViewListView?.Items?.Refresh();
            }
        }

        /// <summary>
        /// Přesunutí události PreviewMouseWheel z ListView na celé okno
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIElement_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The Handled check stops the event copy, raised on the parent, from being forwarded a
            // second time.
            if (!e.Handled)
            {
                e.Handled = true;
                // The ListView would otherwise swallow the wheel. Re-raising it as a bubbling
                // MouseWheel event on the parent lets the outer scroll area scroll instead.
                MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = MouseWheelEvent,
                    Source = sender
                };

                (((Control)sender).Parent as UIElement)?.RaiseEvent(eventArg);
            }
        }

        /// <summary>
        /// Handler pro kliknutí na tlačítko "Zaškrtnout všechny".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckAllStyles_OnClick(object sender, RoutedEventArgs e)
        {
            SetModified(true);

            // Walks two levels only, top entries and their direct SubItems. Deeper levels, if any,
            // are left untouched.
            foreach (var entry in m_availableStyleCollection)
            {
                entry.Checked = true;

                if (entry.SubItems != null)
                {
                    foreach (var subEntry in entry.SubItems)
                    {
                        subEntry.Checked = true;
                    }
                }
            }

            ViewListView.Items.Refresh(); // this is NOT necessary, but it forces view refresh
        }

        /// <summary>
        /// Handler pro kliknutí na tlačítko "Odškrtnout všechny".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UncheckAllStyles_OnClick(object sender, RoutedEventArgs e)
        {
            SetModified(true);

            foreach (var entry in m_availableStyleCollection)
            {
                entry.Checked = false;

                if (entry.SubItems != null)
                {
                    foreach (var subEntry in entry.SubItems)
                    {
                        subEntry.Checked = false;
                    }
                }
            }
            ViewListView.Items.Refresh(); // this is NOT necessary, but it forces view refresh
        }

        /// <summary>
        /// Buildnutí observable kolekce zkratek
        /// </summary>
        private void InitShortcutTab()
        {
            // Building the shortcut collection
            m_availableShortcutCollection = new ObservableCollection<CommandField>();
            // Each CommandField wraps one command together with the manager's shared KeyMap, which
            // is used to turn key codes into readable text.
            foreach (Command command in m_shortcutManager.LoadCommands())
            {
                m_availableShortcutCollection.Add(new CommandField(command, m_shortcutManager.KeyMap));
            }

            // Sorts in place before binding. The order comes from the Sort extension and
            // CommandField's comparison.
            m_availableShortcutCollection.Sort();

            ShortcutListView.ItemsSource = m_availableShortcutCollection;

            if (!(CollectionViewSource.GetDefaultView(ShortcutListView.ItemsSource) is CollectionView view))
                return;

            // Groups the shortcut rows by the CommandField property named Category.
            PropertyGroupDescription groupDescription = new PropertyGroupDescription("Category");
            view.GroupDescriptions.Add(groupDescription);
        }

        private void ShortcutListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stops the event from bubbling up to the TabControl, where
            // Selector_OnSelectionChanged would treat it as a tab switch.
            e.Handled = true;

            // Assign stays disabled until ShortcutBar_OnKeyDown accepts a new combination for this
            // selection.
            AssignShortcut.IsEnabled = false;

            CommandField currentCommand = (sender as ListView)?.SelectedItem as CommandField;
            m_selectedCommandField = currentCommand;

            // A null selection or null Type gives an empty description. A Type without a
            // CommandInfo attribute makes the helper throw rather than return null.
            ShortcutDescription.Text = CommandInfoAttribute(currentCommand?.Type?.GetCustomAttributes(true))?.Tooltip ?? string.Empty;

            // Only an enabled command can be disabled. A null selection falls to the else branch
            // and collapses the button.
            if (currentCommand?.Enabled == true)
            {
                DisableShortcut.Visibility = Visibility.Visible;
            }
            else
            {
                DisableShortcut.Visibility = Visibility.Collapsed;
            }

            if (currentCommand?.Enabled == false)
            {
                // A disabled command shows a placeholder. A null selection fails both comparisons
                // with false and gets an empty string from the else branch.
                ShortcutBar.Text = "<nenastaveno>";
            }
            else
            {
                ShortcutBar.Text = currentCommand?.HumanReadable ?? "";
            }

            // Moves keyboard focus to the box so the next key press goes straight to
            // ShortcutBar_OnKeyDown.
            ShortcutBar.Focus();
        }

        /// <summary>
        /// Returns null for a null array and throws when there is no match or more than one.
        /// Exactly one CommandInfo gives a result.
        /// </summary>
        private CommandInfo CommandInfoAttribute(object[] attributes)
        {
            if (attributes == null)
                return null;

            CommandInfo commandInfoAttribute = null;

            foreach (object attr in attributes)
            {
                // Compares the exact runtime type, so attributes derived from CommandInfo are
                // skipped.
                if (attr.GetType() != typeof(CommandInfo)) continue;
                if (commandInfoAttribute == null)
                {
                    commandInfoAttribute = (CommandInfo)attr;
                }
                else
                {
                    throw new MultipleCustomAttributeException(
 $"Multiple same {nameof(CommandInfo)} attributes was found. " +
 $"Only single {nameof(CommandInfo)} attribute is allowed.");
                }
            }

            if (commandInfoAttribute == null)
            {
                throw new CustomAttributeNotFoundException(
 $"{nameof(CommandInfo)} attribute not found in given custom attribute array.");
            }
            else
            {
                return commandInfoAttribute;
            }
        }


        /// <summary>
        /// Event Klik na tlačítko Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Does nothing while unmodified. The Save button is normally disabled in that state
            // anyway.
            if (!m_settingsModified)
                return;

            e.Handled = true;

            Save();
        }

        private void Save()
        {
            // Saves the whole view collection, checked and unchecked entries alike, as a list
            // snapshot.
            m_ribbonVisibilityManager.SaveHiddenElements(m_availableStyleCollection.ToList());

            m_shortcutManager.SaveCommands();

            // Runs only after both managers have saved, so a save that throws leaves the panel
            // still marked modified.
            SetModified(false);
        }

        /// <summary>
        /// Metoda pro zobrazení zprávy s možontí ano/ne.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        private static bool ShowYesNoModalMessageBox(string text, string caption)
        {
            // Both strings must be non-empty. The result is true only when the user answers Yes;
            // closing the box counts as No.
            Guard.ArgumentNotNullOrEmpty(nameof(text), text, Logger);
            Guard.ArgumentNotNullOrEmpty(nameof(caption), caption, Logger);

            if (MessageBox.Show(text, caption, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Metoda pro nastavení příznaku změn
        /// </summary>
        /// <param name="modified"></param>
        private void SetModified(bool modified)
        {
            // The flag and the Save button's enabled state change only here, so they stay in step.
            m_settingsModified = modified;
            SaveButton.IsEnabled = modified;
        }

        /// <summary>
        /// Metoda pro skrytí tlačítek "Zaškrtnout všechny" a "Odškrtnout všechny"
        /// </summary>
        private void CollapseViewButtons()
        {
            CheckAllStyles.Visibility = Visibility.Collapsed;
            UncheckAllStyles.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Metoda pro zobrazení tlačítek "Zaškrtnout všechny" a "Odškrtnout všechny"
        /// </summary>
        private void ShowViewButtons()
        {
            CheckAllStyles.Visibility = Visibility.Visible;
            UncheckAllStyles.Visibility = Visibility.Visible;
        }

        //Handler pro událost SelectionChanged pro TabControl
        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from the ListViews inside the tabs. Only events raised
            // by the TabControl itself count as a tab switch.
            if (!(e.Source is TabControl)) return;
            if (m_settingsModified
                &&
                ShowYesNoModalMessageBox(
                    "Byla provedena změna nastavení zobrazovaných stylů.\nChcete tyto změny uložit?",
                    "Byla provedena změna nastavení zobrazovaných stylů.")
               )
            {
                // Answering No still ends with SetModified(false), and the reloads below discard
                // the unsaved edits of both tabs, as Save writes both.
                Save();
            }
            // Both branches reload the shortcut manager and rebuild the view list. Only the
            // shortcut branch also rebuilds the shortcut list. The check-all buttons are shown
            // only on the view tab.
            if (ViewTab.IsSelected)
            {
                m_shortcutManager.Reload();
                InitViewData();
                ShowViewButtons();
                ViewTab.IsSelected = true;
            }
            else
            {
                m_shortcutManager.Reload();
                InitShortcutTab();
                InitViewData();
                CollapseViewButtons();
                ShortcutsTab.IsSelected = true;
            }
            SetModified(false);
        }

        private void CloseParentWindow()
        {
            // GetWindow returns null when the control is not hosted in a Window. That case is
            // logged and the method returns without throwing.
            Window window = Window.GetWindow(this);

            if (window == null)
            {
                Exception exception = new Exception("Nelze zavřít dialogové okno.");
                Logger.Error(exception);
                return;
            }

            window.Close();
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Closing does not call Save. Edits not yet saved are left unsaved when the window
            // closes.
            m_shortcutManager.ReactivateShortcuts();
            CloseParentWindow();
        }

        private void ShortcutBar_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Every key is swallowed, so the box only ever shows text set by this handler and
            // cannot be typed into.
            e.Handled = true;

            bool ctrlPressed = e.KeyboardDevice.IsKeyDown(Key.LeftCtrl);
            bool ctrlRightPressed = e.KeyboardDevice.IsKeyDown(Key.RightCtrl);
            bool altPressed = e.KeyboardDevice.IsKeyDown(Key.LeftAlt);
            bool altRightPressed = e.KeyboardDevice.IsKeyDown(Key.RightAlt);

            // Combination ALT 
            if (altPressed || altRightPressed)
            {
                if (ctrlPressed || ctrlRightPressed)
                {
                    // A modifier pressed on its own is ignored until a trigger key arrives with
                    // it.
                    if (e.Key.Equals(Key.LeftCtrl) || e.Key == Key.RightCtrl
                        || e.Key.Equals(Key.LeftAlt) || e.Key == Key.RightAlt)
                    {
                        return;
                    }
                    else if (m_shortcutManager.KeyMap.FindByKey(e.Key) == null)
                    {
                        ShortcutBar.Text = "Nepovolená kombinace";
                        return;
                    }
                    else
                    {
                        ShortcutBar.Text = "Ctrl + Alt + " + m_shortcutManager.KeyMap.FindByKey(e.Key)?.CzechKeyboardLabel;
                        // Tag encodes the mode and the integer value of the Key, separated by '|'.
                        // AssignShortcut_OnClick splits this string back apart.
                        ShortcutBar.Tag = $"CtrlAlt|{(int)e.Key}";
                        AssignShortcut.IsEnabled = true;
                        return;
                    }
                }
            }

            else if (ctrlPressed || ctrlRightPressed)
            {
                if (e.Key.Equals(Key.LeftCtrl) || e.Key == Key.RightCtrl)
                {
                    return;
                }
                else if (m_shortcutManager.KeyMap.FindByKey(e.Key) == null)
                {
                    ShortcutBar.Text = "Nepovolená kombinace";
                    return;
                }
                else
                {
                    ShortcutBar.Text = "Ctrl + " + m_shortcutManager.KeyMap.FindByKey(e.Key)?.CzechKeyboardLabel;
                    // Same format as the Ctrl+Alt branch, with the mode set to Ctrl.
                    ShortcutBar.Tag = $"Ctrl|{(int)e.Key}";
                    AssignShortcut.IsEnabled = true;
                    return;
                }
            }
        }


        private void AssignShortcut_OnClick(object sender, RoutedEventArgs e)
        {
            AssignShortcut.IsEnabled = false;
            // Expects the Tag written by ShortcutBar_OnKeyDown, where element 0 is "Ctrl" or
            // "CtrlAlt" and element 1 is the key number.
            string[] tagArray = (ShortcutBar.Tag as string)?.Split('|');
            Command update = m_selectedCommandField.GetXmlSerializableCommand().DeepCopy();
            // Any mode other than "Ctrl" maps to ControlAlt.
            update.ControlKey = tagArray[0].Equals("Ctrl") ? (int)ControlKey.Control : (int)ControlKey.ControlAlt;
            // The stored trigger is KeyMap's Keys value, looked up from the WPF key number in the
            // tag.
            update.TriggerKey = (int)m_shortcutManager.KeyMap.FindByKey((Key)int.Parse(tagArray[1])).Keys;
            update.Enabled = true;

            // Checks against the saved commands before the update is applied.
            Command duplicateCommand = CheckDuplicityBeforeSave(update);

            if (duplicateCommand != null)
            {
                // On a conflict nothing is updated. The box goes back to the command's current
                // shortcut and the tag is cleared.
                Dialogs.ShowMessage("Změna nebyla provedena. Pod zadanou klávesovou kombinací je již aktivovaná jiná klávesová zkratka pro \"" + duplicateCommand.Name + "\".", null, "Změny nebyly provedeny", DialogType.Warning);
                ShortcutBar.Text = m_selectedCommandField.HumanReadable;
                ShortcutBar.Tag = string.Empty;
            }
            else
            {
                // Updates the manager in memory only. SetModified below enables Save so the change
                // can be written.
                m_shortcutManager.UpdateCommand(update);

                // Not pretty, but its the simplest way
                m_availableShortcutCollection.Clear();
                // Rebuilds the list from the manager so the row shows the new key text. Clearing
                // also empties the list selection.
                foreach (Command command in m_shortcutManager.LoadCommands())
                {
                    m_availableShortcutCollection.Add(new CommandField(command, m_shortcutManager.KeyMap));
                }

                m_availableShortcutCollection.Sort();

                SetModified(true);
            }
        }

        [CanBeNull]
        private Command CheckDuplicityBeforeSave(Command cf)
        {
            // Reports the first enabled command of another Type bound to the same control and
            // trigger keys. Reassigning a command its own keys, or keys held only by disabled
            // commands, returns null.
            foreach (Command command in m_shortcutManager.LoadCommands())
            {
                if (command.Enabled
                    && command.TriggerKey == cf.TriggerKey
                    && command.ControlKey == cf.ControlKey
                    && !command.Type.Equals(cf.Type))
                {
                    return command;
                }
            }

            return null;
        }

        private void DisableShortcut_Click(object sender, RoutedEventArgs e)
        {
            // Depends on a selection. The button is visible only while an enabled command is
            // selected.
            Command update = m_selectedCommandField.GetXmlSerializableCommand().DeepCopy();
            // Zero keys together with Enabled false mark the command as having no shortcut.
            // CheckDuplicityBeforeSave skips disabled commands, so these zeros never conflict.
            update.ControlKey = 0;
            update.TriggerKey = 0;
            update.Enabled = false;
            m_shortcutManager.UpdateCommand(update);

            // Not pretty, but its the simplest way
            m_availableShortcutCollection.Clear();
            // Same rebuild as in AssignShortcut_OnClick. It clears the selection, so the selection
            // handler runs again with no item.
            foreach (Command command in m_shortcutManager.LoadCommands())
            {
                m_availableShortcutCollection.Add(new CommandField(command, m_shortcutManager.KeyMap));
            }

            m_availableShortcutCollection.Sort();

            // The disable is held only in the manager until Save writes it.
            SetModified(true);
        }
    }
}
