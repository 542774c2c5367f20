/*
 * A WPF user control that lists up to ten user-defined semantic comment types read from the
 * manager for a Word document, and offers new, edit and delete actions. Each action hides the
 * hosting window while the manager or a SemanticCommentDefinitionUc dialog works, shows it again,
 * then calls UpdateList. UpdateList has the manager refresh, re-reads the list, disables the new
 * button at the cap and swaps the list for a no-items note when it is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using System.Windows.Data;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// Interaction logic for UserDefinedCommentTypesUc.xaml
    /// </summary>
    public partial class UserDefinedCommentTypesUc
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public const string UcName = "Správa vlastních typů sémantických komentářů";

        /// <summary>
        /// Bound as ItemsSource. A plain List raises no change notifications, so UpdateList
        /// refreshes the default view after refilling it.
        /// </summary>
        private readonly List<UserDefinedSemanticCommentType> m_items = new List<UserDefinedSemanticCommentType>(10);
        private readonly Microsoft.Office.Interop.Word.Document m_document;
        private readonly UserDefinedSemanticCommentManager m_manager;

        public UserDefinedCommentTypesUc(Microsoft.Office.Interop.Word.Document document, UserDefinedSemanticCommentManager manager)
        {
            m_document = document;
            m_manager = manager;

            InitializeComponent();

            CommentTypes.ItemsSource = m_items;

            UpdateList();
        }

        private void UpdateList()
        {
            // The manager re-reads its data for the document before the indexed lookups below.
            m_manager?.Refresh(m_document);
            m_items.Clear();
            // Reads indices 0 to 9 and stops at the first null, so any type after a null index is
            // not listed.
            for (int i = 0; i < 10; i++) {
                var c = m_manager.GetCommentType(i);
                if (c == null) {
                    break;
                }

                m_items.Add(c);
            }

            CollectionViewSource.GetDefaultView(CommentTypes.ItemsSource).Refresh();

            // At ten types the new button is disabled, so this control never opens the creation
            // dialog beyond the cap.
            if (m_items.Count == 10) {
                NewBtn.IsEnabled = false;
            }
            else {
                NewBtn.IsEnabled = true;
            }

            if (m_items.Count == 0) {
                CommentTypes.Visibility = Visibility.Hidden;
                NoItemsInfo.Visibility = Visibility.Visible;
            }
            else {
                CommentTypes.Visibility = Visibility.Visible;
                NoItemsInfo.Visibility = Visibility.Hidden;
            }
        }

        private void CloseParentWindow()
        {
            var window = Window.GetWindow(this);
            if (window != null) {
                window.Close();
            }
            else {
                var msg = "Nelze zavřít dialogové okno.";
                var ex = new Exception(msg);
                Logger.Error(ex, msg);
                MessageBox.Show(msg, $"Chyba - {UcName}");
            }
        }

        /// <summary>
        /// Hides rather than closes, so the same window can be shown again after the action.
        /// Without a host window it logs and shows an error message instead.
        /// </summary>
        private void HideParentWindow()
        {
            var window = Window.GetWindow(this);
            if (window != null) {
                window.Hide();
            }
            else {
                var msg = "Nelze zavřít dialogové okno.";
                var ex = new Exception(msg);
                Logger.Error(ex, msg);
                MessageBox.Show(msg, $"Chyba - {UcName}");
            }
        }

        private void ShowParentWindow()
        {
            var window = Window.GetWindow(this);
            if (window != null) {
                window.Show();
            }
            else {
                var msg = "Nelze zavřít dialogové okno.";
                var ex = new Exception(msg);
                Logger.Error(ex, msg);
                MessageBox.Show(msg, $"Chyba - {UcName}");
            }
        }

        private void DeleteBtn_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(sender is Button button)) {
                Logger.Error("Edit button in UserDefinedCommentTypesUc has null sender.");
                return;
            }

            // Each row's button carries its comment type as DataContext; a context of any other
            // type yields null here.
            var type = button.DataContext as UserDefinedSemanticCommentType;
            HideParentWindow();
            // Passes true as the third argument, whereas the edit save in
            // SemanticCommentDefinitionUc passes false.
            m_manager.Remove(m_document, type, true);
            ShowParentWindow();
            UpdateList();
        }

        private void EditBtn_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(sender is Button button)) {
                Logger.Error("Edit button in UserDefinedCommentTypesUc has null sender.");
                return;
            }

            var type = button.DataContext as UserDefinedSemanticCommentType;
            HideParentWindow();
            // The manager performs the edit while this window is hidden; the list is re-read
            // afterwards whatever the outcome.
            m_manager.Edit(m_document, type);
            ShowParentWindow();
            UpdateList();
        }

        private void NewBtn_OnClick(object sender, RoutedEventArgs e)
        {
            var newCommentUc = new SemanticCommentDefinitionUc(m_document, m_manager);
            var dialog = new DialogWindow<RemoveResult> {
                Width = 310,
                Height = 440,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                Topmost = true,
                Title = SemanticCommentDefinitionUc.UcName,
                Content = newCommentUc
            };

            HideParentWindow();
            // ShowDialog blocks until the definition control closes the dialog. Its result is not
            // read, and the list is re-read either way.
            dialog.ShowDialog();
            ShowParentWindow();

            UpdateList();
        }

        private void CloseBtn_OnClickBtn_OnClick(object sender, RoutedEventArgs e)
        {
            CloseParentWindow();
        }
    }
}
