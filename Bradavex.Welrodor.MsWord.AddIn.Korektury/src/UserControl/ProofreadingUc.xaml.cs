/*
 * Runs a typing-error check of one Word document and shows the result in a sortable list. The
 * check runs on a background STA thread through the typing error service, and the control reports
 * its own progress back through the dispatcher. The check button swaps its click handler between
 * starting and cancelling the search. When the hosting window is deactivated after a check starts,
 * the list is marked as possibly stale. Clicking a list item selects its occurrences in Word in
 * turn. The context menu offers spelling suggestions and Word's replace dialog. Export is allowed
 * only after a check has been started.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Enum;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Helper;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Model;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Ribbon;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Service;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl.Util;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;
using Microsoft.Office.Interop.Word;
using NLog;
using MessageBox = System.Windows.MessageBox;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;
using UserControl = System.Windows.Controls.UserControl;
using Window = System.Windows.Window;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl
{
    /// <summary>
    ///     Interaction logic for ProofreadingUc.xaml
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    public partial class ProofreadingUc : System.Windows.Controls.UserControl, IProgressBarEnabled
    {
        #region private fields

        /// <summary>
        /// One logger shared by every instance of the control.
        /// </summary>
        private static readonly ILogger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Normal background of the check button; CheckButton_OnClick restores it when a check
        /// starts.
        /// </summary>
        private static readonly System.Windows.Media.Color DEFAULT_MAIN_BUTTON_COLOR =
            System.Windows.Media.Color.FromRgb(98, 137, 204);

        /// <summary>
        /// Background that WindowOnDeactivated gives the check button to show that the list may be
        /// out of date.
        /// </summary>
        private static readonly System.Windows.Media.Color WARNING_MAIN_BUTTON_COLOR =
           System.Windows.Media.Color.FromRgb(235, 47, 06);

        /// <summary>
        /// The checked document: its Name and Path seed the export defaults, Range selects
        /// occurrences, and its Application serves screen updating, spelling suggestions and
        /// dialogs.
        /// </summary>
        private readonly Document m_document;

        private readonly ITypingErrorService m_typingErrorService;

        private readonly IExportService m_exportService;

        /// <summary>
        /// Used here only to turn Word's screen updating off before a search and back on after it.
        /// </summary>
        private readonly Ribbon.Ribbon m_ribbon;

        /// <summary>
        /// maxValue / 100, set by PrepareProgressBar. It starts at 1, so updates before preparation
        /// are taken as percentages directly.
        /// </summary>
        private double m_progressBarOnePercentValue;

        /// <summary>
        /// The worker of the most recent check; CancelCheckOnClick aborts it.
        /// </summary>
        private Thread m_searchThread;

        /// <summary>
        /// A single ListHeader instance is the header of both columns and carries the occurrence
        /// counts and sort indicators.
        /// </summary>
        private ListHeader m_listHeader;
        /// <summary>
        /// Id of the last clicked list item; together with the next field it decides which
        /// occurrence a repeated click selects.
        /// </summary>
        private int m_clickedItemId;
        private int m_clickedItemSeq;

        private System.Windows.Media.Brush m_originalBrush;

        /// <summary>
        /// These extensions are stripped, ignoring case, from the document name before the export
        /// postfix is added; other extensions stay in the name.
        /// </summary>
        private const string DOC_EXTENSION = ".doc";
        private const string DOCX_EXTENSION = ".docx";
        /// <summary>
        /// Appended to the document name, e.g. "Report.docx" gives "Report_Preklepy.txt".
        /// </summary>
        private const string DEFAULT_EXPORT_POSTFIX = "_Preklepy.txt";

        #endregion private fields

        #region public fields

        #endregion public fields

        #region constructor

        /// <summary>
        /// The dependencies must be assigned before InitDefaultValues, which reads m_document.
        /// </summary>
        public ProofreadingUc(Ribbon.Ribbon ribbon, Document document, ITypingErrorService typingErrorService, IExportService exportService)
        {
            s_logger.Debug($@"Initializing {nameof(ProofreadingUc)} user control.");
            InitializeComponent();

            m_ribbon = ribbon;
            m_document = document;
            m_typingErrorService = typingErrorService;
            m_exportService = exportService;

            InitDefaultValues();
            InitDefaultEventHandlers();

            // int.MaxValue milliseconds keeps a tooltip open for as long as the pointer stays on
            // it.
            const int toolTipDuration = int.MaxValue;
            s_logger.Debug($@"Setting longer tooltip timeout ({toolTipDuration} miliseconds) in {nameof(ProofreadingUc)} user control.");
            try
            {
                // The override changes the default for every DependencyObject in the application
                // domain. Overriding the same type a second time throws, for example when another
                // instance of this control is built, so the exceptions are only logged and
                // construction goes on.
                ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(toolTipDuration));
            }
            catch (InvalidOperationException ex)
            {
                s_logger.Error(ex);
            }
            catch (ArgumentException ex)
            {
                s_logger.Error(ex);
            }

            s_logger.Debug($@"Longer tooltip timeout in {nameof(ProofreadingUc)} user control has been set.");
            s_logger.Debug($@"{nameof(ProofreadingUc)} user control has been initialized.");
        }

        #endregion constructor

        #region private methods

        /// <summary>
        /// Registers no handlers at present; it only logs.
        /// </summary>
        private void InitDefaultEventHandlers()
        {
            s_logger.Debug($@"Invoked {nameof(InitDefaultEventHandlers)}");

            s_logger.Debug(@"Default event handlers has beed initiated.");
        }

        /// <summary>
        /// Called each time a check starts. If the control is not inside a Window, GetCurrentWindow
        /// returns null and nothing is subscribed.
        /// </summary>
        private void AddWindowDeactivatedHandler()
        {
            s_logger.Debug($@"Invoked {nameof(AddWindowDeactivatedHandler)}");
            var window = GetCurrentWindow();
            if (window != null)
            {
                window.Deactivated += WindowOnDeactivated;
            }

            s_logger.Debug($@"{nameof(AddWindowDeactivatedHandler)} event handler has beed initiated.");
        }

        /// <summary>
        /// Removing a handler that is not subscribed has no effect, so repeated calls are harmless.
        /// </summary>
        private void RemoveWindowDeactivatedHandler()
        {
            s_logger.Debug($@"Invoked {nameof(RemoveWindowDeactivatedHandler)}");
            var window = GetCurrentWindow();
            if (window != null)
            {
                window.Deactivated -= WindowOnDeactivated;
            }

            s_logger.Debug($@"{nameof(RemoveWindowDeactivatedHandler)} event handler has beed initiated.");
        }

        /// <summary>
        /// Runs at most once per check: after queuing the stale-list warning, the handler
        /// unsubscribes itself until the next check subscribes it again.
        /// </summary>
        private void WindowOnDeactivated(object sender, EventArgs eventArgs)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                StatusLabel.Content = @"Seznam překlepů může být neaktuální. Pro aktualizaci zvolte tlačítko Zkontroluj znovu.";

                CheckButton.Background = new System.Windows.Media.SolidColorBrush(WARNING_MAIN_BUTTON_COLOR);
                CheckButton.Content = "Zkontroluj znovu";
            }));
            RemoveWindowDeactivatedHandler();
        }

        /// <summary>
        /// Queued on the dispatcher, so the refresh of the default view runs after the current
        /// handler and picks up changed header and item values.
        /// </summary>
        private void RefreshListViewItems()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                CollectionViewSource.GetDefaultView(TypingErrorListView.ItemsSource).Refresh();
            }));
        }

        /// <summary>
        /// Returns null after logging and showing a message box; both callers check for null.
        /// </summary>
        private Window GetCurrentWindow()
        {
            s_logger.Debug($@"Invoked {nameof(GetCurrentWindow)}.");

            var window = Window.GetWindow(this);
            if (window != null)
            {
                return window;
            }

            var message = $@"Cannot get {nameof(Window)} reference of {nameof(ProofreadingUc)}.";
            var exception = new NullReferenceException(message);
            s_logger.Error(exception, message);
            MessageBox.Show(message, $@"Chyba - {nameof(ProofreadingUc)}");
            return null;
        }

        /// <summary>
        /// Until a check runs, the list, the refresh panel and the progress bar stay hidden, and
        /// the combo boxes start on the whole document and plain export.
        /// </summary>
        private void InitDefaultValues()
        {
            s_logger.Debug($@"Invoked {nameof(InitDefaultValues)}.");

            RefreshListDockPanel.Visibility = Visibility.Collapsed;
            TypingErrorListView.Visibility = Visibility.Collapsed;
            ProgressBar.Visibility = Visibility.Collapsed;

            IntervalComboBox.SelectedValue = SearchInterval.WholeDocument;
            ExportFormatComboBox.SelectedValue = ExportFormat.Plain;
            m_progressBarOnePercentValue = 1;
            m_listHeader = new ListHeader();

            // Example: "Zprava.DOCX" gives "Zprava_Preklepy.txt", while "a.rtf" keeps its
            // extension and gives "a.rtf_Preklepy.txt".
            var name = m_document.Name;
            if (DOCX_EXTENSION.Equals(Path.GetExtension(name), StringComparison.OrdinalIgnoreCase) || DOC_EXTENSION.Equals(Path.GetExtension(name), StringComparison.OrdinalIgnoreCase))
            {
                name = Path.GetFileNameWithoutExtension(name);
            }
            ExportFileNameTextBox.Text = name + DEFAULT_EXPORT_POSTFIX;

            // An unsaved document has an empty Path, and then the directory box keeps its value
            // from the XAML.
            var filepath = m_document.Path;
            if (!String.IsNullOrWhiteSpace(filepath))
            {
                ExportDirectoryTextBox.Text = filepath;
            }

            ((GridView)TypingErrorListView.View).Columns[0].Header = m_listHeader;
            ((GridView)TypingErrorListView.View).Columns[1].Header = m_listHeader;

            s_logger.Debug("Default values has been initiated.");
        }

        /// <summary>
        /// Builds a new ordered collection from whatever the list currently shows. Only the primary
        /// key follows the requested direction; the secondary key is always ascending. For example,
        /// a frequency sort puts ties of equal Count in ascending word order.
        /// </summary>
        private void Sort(SortBy sortBy, bool ascending)
        {
            s_logger.Debug($@"Invoked {nameof(Sort)}.");

            var items = TypingErrorListView.ItemsSource.Cast<TypingError>();

            IOrderedEnumerable<TypingError> sortedList;
            switch (sortBy)
            {
                case SortBy.Lexicographically:
                    sortedList = ascending
                        ? items.OrderBy(r => r.Word).ThenBy(r => r.Count)
                        : items.OrderByDescending(r => r.Word).ThenBy(r => r.Count);
                    break;

                case SortBy.Frequency:
                    sortedList = ascending
                        ? items.OrderBy(r => r.Count).ThenBy(r => r.Word)
                        : items.OrderByDescending(r => r.Count).ThenBy(r => r.Word);
                    break;

                default:
                    // Only the two SortBy values above are handled.
                    throw new ArgumentOutOfRangeException(nameof(sortBy), sortBy, null);
            }

            // Prevent render the changes in the ListView every step.
            var tmp = new ObservableCollection<TypingError>(sortedList);
            // Setting the source to null first forces the ListView to rebind to the new collection
            // as a whole.
            TypingErrorListView.ItemsSource = null;
            TypingErrorListView.ItemsSource = tmp;

            RefreshListViewItems();
        }

        /// <summary>
        /// Shows the new result sorted by word ascending. It counts the distinct entries and the
        /// total number of occurrences for the column headers and the status line. Example: two
        /// errors with 3 and 1 occurrences give "(2×)" and "(4×)".
        /// </summary>
        private void AddTypingErrors(ICollection<TypingError> typingErrors)
        {
            s_logger.Debug($@"Adding {typingErrors.Count} typing errors into ListView.");
            var sortedTypingErrors = typingErrors.OrderBy(r => r.Word).ToList();
            TypingErrorListView.Visibility = Visibility.Visible;

            // Prevent render the changes in the ListView every step.
            var tmp = new ObservableCollection<TypingError>(sortedTypingErrors);
            TypingErrorListView.ItemsSource = null;
            TypingErrorListView.ItemsSource = tmp;

            var freq = 0;
            var count = 0;
            foreach (var typingError in tmp)
            {
                count++;
                // The total sums Occurences.Count, while Sort orders by the Count property.
                freq += typingError.Occurences.Count;
            }

            m_listHeader.WordColumnOccurences = $@"({count}×)";
            m_listHeader.FreqColumnOccurences = $@"({freq}×)";
            RefreshListViewItems();

            StatusLabel.Content = $@"Nalezeno: {count} překlepů | Celkem výskytů: {freq}";
        }
        #endregion private methods

        #region private handlers

        /// <summary>
        /// The guards run in order: a check has been started, the list has items, and the target
        /// directory exists. Each failing guard only sets a status message.
        /// </summary>
        private void ExportButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            // The flag is set when a check starts, not when it finishes, so only the empty-list
            // guard covers a cancelled or failed check.
            if (!m_errorsChecked)
            {
                StatusLabel.Content = @"Nejprve zvolte tlačítko Zkontroluj na kartě Překlepy.";
                return;
            }

            // If the view model is missing, Directory.Exists(null) returns false, and the
            // missing-directory branch handles it.
            var viewModel = ExportTab.DataContext as ExportViewModel;

            // Items follows the current view order, so the export keeps whatever sort the user
            // chose.
            var items = TypingErrorListView.Items;
            if (items.IsEmpty)
            {
                StatusLabel.Content = @"V dokumentu nejsou žádné překlepy.";
                return;
            }

            if (!Directory.Exists(viewModel?.Directory))
            {
                // The original brush is saved once, before the border is first turned red, so a
                // later valid export can restore it.
                m_originalBrush ??= ExportDirectoryTextBox.BorderBrush;
                ExportDirectoryTextBox.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(230, 20, 20));
                StatusLabel.Content = @"Zvolený adresář neexistuje.";
                return;
            }

            // Restores the normal border after an earlier attempt marked the directory as missing.
            if (m_originalBrush != null)
            {
                ExportDirectoryTextBox.BorderBrush = m_originalBrush;
            }

            IList<TypingError> errorList = new List<TypingError>();
            foreach (var item in items)
            {
                errorList.Add(item as TypingError);
            }

            // A false result from the export service is reported to the user as an existing file.
            if (m_exportService.Export(viewModel, errorList))
            {
                StatusLabel.Content = @"Seznam překlepů exportován.";
            }
            else
            {
                StatusLabel.Content = @"Soubor již existuje.";
            }
        }

        /// <summary>
        /// The directory text box changes only when the dialog is confirmed with OK.
        /// </summary>
        private void ExportBrowseDirectoriesButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                var result = folderBrowserDialog.ShowDialog();
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                ExportDirectoryTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Resets the button and arms the stale-list warning. It then turns off screen updating and
        /// starts the search on a worker thread, and finally rewires the same button to cancel.
        /// </summary>
        private void CheckButton_OnClick(object sender, RoutedEventArgs e)
        {
            CheckButton.Background = new System.Windows.Media.SolidColorBrush(DEFAULT_MAIN_BUTTON_COLOR);
            CheckButton.Content = "Zkontroluj";

            AddWindowDeactivatedHandler();

            // Turned back on in the worker's finally block, which runs on success, on failure and
            // on abort.
            m_ribbon.DisableScreenUpdating(m_document.Application);
            StatusLabel.Content = @"Probíhá vyhledávání překlepů.";

            // Search options passed to the service; the value may be null if the tab has another
            // data context.
            var viewModel = TypingErrorsTab.DataContext as TypingErrorViewModel;

            m_searchThread = new Thread(() =>
            {
                try
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ProgressBar.Visibility = Visibility.Visible;
                    }));
                    // The control passes itself to the service. Its progress methods queue their
                    // work on the dispatcher, so they can be called from this worker thread.
                    var typingErrors = m_typingErrorService.GetTypingErrors(m_document, viewModel, this);

                    // Update the UI
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Runs on the UI thread after the worker has finished the search. It then
                        // restores the check handler that was swapped out below.
                        AddTypingErrors(typingErrors);

                        CheckButton.Content = "Zkontroluj";
                        CheckButton.Click += CheckButton_OnClick;
                        CheckButton.Click -= CancelCheckOnClick;
                        ProgressBar.Visibility = Visibility.Collapsed;
                    }));
                }
                catch (Exception ex) when (!(ex is ThreadAbortException))
                {
                    // Unhandled on this thread, the exception would end Word's process. The cancel
                    // button's abort is left to its own handler.
                    s_logger.Error(ex);
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        StatusLabel.Content = @"Kontrola překlepů se nezdařila.";

                        CheckButton.Content = "Zkontroluj";
                        CheckButton.Click += CheckButton_OnClick;
                        CheckButton.Click -= CancelCheckOnClick;
                        ProgressBar.Visibility = Visibility.Collapsed;
                    }));
                }
                finally
                {
                    m_ribbon.EnableScreenUpdating(m_document.Application);
                }
            });

            // The worker runs in a single-threaded apartment. As a background thread, it does not
            // keep the process alive once the foreground threads end.
            m_searchThread.SetApartmentState(ApartmentState.STA);
            m_searchThread.IsBackground = true;
            m_searchThread.Start();

            // This swap runs in the same click handler, before any of the worker's queued
            // dispatcher actions can run. So the worker's later -= always finds the cancel handler
            // attached.
            CheckButton.Click -= CheckButton_OnClick;
            CheckButton.Content = "Zrušit";
            CheckButton.Click += CancelCheckOnClick;
            // The worker's queued action that shows the bar runs after this handler returns, so
            // the bar becomes visible once the search starts.
            ProgressBar.Visibility = Visibility.Collapsed;
            m_errorsChecked = true;
        }

        /// <summary>
        /// Aborts the worker, resets the bar, and hands the button back to the check handler.
        /// Marking the event handled stops it from routing any further.
        /// </summary>
        private void CancelCheckOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            m_searchThread.Abort();
            UpdateProgressBar(0);
            StatusLabel.Content = @"Kontrola překlepů byla úspěšně zrušena";

            CheckButton.Click += CheckButton_OnClick;
            CheckButton.Click -= CancelCheckOnClick;
            CheckButton.Content = "Zkontroluj";
            ProgressBar.Visibility = Visibility.Collapsed;
            routedEventArgs.Handled = true;
        }

        /// <summary>
        /// The maximum is fixed at 100, so Value is a percentage. Example: maxValue 250 gives one
        /// percent = 2.5.
        /// </summary>
        public void PrepareProgressBar(int maxValue)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
            ProgressBar.Visibility = Visibility.Visible;
            ProgressBar.Value = 0;
            ProgressBar.Maximum = 100;
            m_progressBarOnePercentValue = (double)maxValue / 100;
            }));
        }

        /// <summary>
        /// Converts raw progress to percent. With one percent = 2.5, a currentValue of 125 shows
        /// 50.
        /// </summary>
        public void UpdateProgressBar(double currentValue)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            ProgressBar.Value = currentValue / m_progressBarOnePercentValue));
        }

        /// <summary>
        /// Queued like the other progress methods, so it runs after any updates queued before it.
        /// </summary>
        public void FinishProgressBar()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
            ProgressBar.Value = 0;
            ProgressBar.Visibility = Visibility.Collapsed;
            }));
        }

        /// <summary>
        /// Repeated clicks on the same item step through its occurrences; a click on another item
        /// starts again at the first one. Example with Count 3: clicks 1 to 4 select occurrences 0,
        /// 1, 2 and then 0 again.
        /// </summary>
        private void ListItemMouseLeftButtonUp_OnHandler(object sender, MouseButtonEventArgs e)
        {
            var listViewItem = sender as ListViewItem;

            var typingError = listViewItem?.Content as TypingError;
            if (m_clickedItemId == typingError?.Id)
            {
                m_clickedItemSeq++;
            }
            else
            {
                m_clickedItemSeq = 0;
            }
            m_clickedItemId = typingError?.Id ?? 0;

            var size = typingError.Count;
            // With no occurrences the method returns before indexing, so nothing is selected and
            // the status line is unchanged.
            if (size == 0)
            {
                return;
            }
            var calculatedSeq = m_clickedItemSeq % size;

            var position = typingError?.Occurences[calculatedSeq];
            m_document.Range(position?.Start ?? 0, position?.End ?? 0).Select();

            // Suggestions also use the active custom dictionary. They are listed in the status
            // line, each followed by " | ".
            var customDictionary = m_document.Application.CustomDictionaries.ActiveCustomDictionary;
            SpellingSuggestions mySuggestions = m_document.Application.GetSpellingSuggestions(typingError?.Word, CustomDictionary: customDictionary);

            StatusLabel.Content = string.Empty;
            foreach (SpellingSuggestion suggestion in mySuggestions)
            {
                StatusLabel.Content += $@"{suggestion.Name} | ";
            }
        }

        /// <summary>
        /// Opens Word's Find and Replace dialog for the item's word, matching whole words and case.
        /// A clicked suggestion pre-fills the replacement; the generic "Nahradit..." item leaves
        /// that field as it is.
        /// </summary>
        private void TypingErrorItemContextReplace_OnClick(object sender, RoutedEventArgs e)
        {
            var result = (e.OriginalSource as MenuItem).Header as string;

            try
            {
                // The dialog's fields are set through dynamic, and the object is then cast to
                // Dialog to call Display. Type.Missing fills the optional argument.
                dynamic dialog = m_document.Application.Dialogs[WdWordDialog.wdDialogEditReplace];
                dialog.WholeWord = true;
                dialog.MatchCase = true;

                if (!String.IsNullOrWhiteSpace(result) && result != "Nahradit...")
                {
                    dialog.Replace = result;
                }

                dialog.Find = ((sender as MenuItem)?.DataContext as TypingError)?.Word;
                Dialog d = (Dialog)dialog;
                var os = Type.Missing;
                d.Display(ref os);
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message.
                s_logger.Error(ex);
            }
        }

        /// <summary>
        /// Re-enables the controls and hides the refresh panel, keeping the current list.
        /// </summary>
        private void RefreshListDockPanelBtnKeep_OnClick(object sender, RoutedEventArgs e)
        {
            CheckButton.IsEnabled = true;
            CaseSensitiveCheckBox.IsEnabled = true;
            IntervalComboBox.IsEnabled = true;
            TypingErrorListView.IsEnabled = true;

            RefreshListDockPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Does the same as the Keep button and then starts a new check.
        /// </summary>
        private void RefreshListDockPanelBtnRefresh_OnClick(object sender, RoutedEventArgs e)
        {
            CheckButton.IsEnabled = true;
            CaseSensitiveCheckBox.IsEnabled = true;
            IntervalComboBox.IsEnabled = true;
            TypingErrorListView.IsEnabled = true;

            RefreshListDockPanel.Visibility = Visibility.Collapsed;
            CheckButton_OnClick(sender, e);
        }

        /// <summary>
        /// Sort state across header clicks. "Word" and "Count" are compared against the binding
        /// path of the clicked column. Because the direction starts as false, the first click on
        /// the Word header sorts ascending.
        /// </summary>
        private string m_lastSort = "Word";
        private bool m_errorsChecked = false;
        private bool m_lastSortAscending = false;

        /// <summary>
        /// Takes the sort key from the column's binding path, or else from its header text. A click
        /// on the same column flips the direction, and a click on another column starts ascending.
        /// </summary>
        private void TypingErrorListView_OnClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = (e.OriginalSource as GridViewColumnHeader);
            // The padding header right of the columns has no column; a click there sorts nothing.
            if (column?.Column == null)
                return;
            string sortBy = (column.Column.DisplayMemberBinding as Binding)?.Path.Path ?? column.Column.Header as string;

            // Stejný typ hlavičky.
            if (sortBy?.Equals(m_lastSort, StringComparison.OrdinalIgnoreCase) ?? true)
            {
                // In this branch any key other than "Word" sorts by frequency, including a null
                // key, which reaches this branch through ?? true.
                if ("Word".Equals(sortBy, StringComparison.OrdinalIgnoreCase))
                {
                    if (m_lastSortAscending)
                    {
                        Sort(SortBy.Lexicographically, false);
                        m_listHeader.SortWordDescending();
                        m_lastSortAscending = false;
                    }
                    else
                    {
                        Sort(SortBy.Lexicographically, true);
                        m_listHeader.SortWordAscending();
                        m_lastSortAscending = true;
                    }
                }
                else
                {
                    if (m_lastSortAscending)
                    {
                        Sort(SortBy.Frequency, false);
                        m_listHeader.SortFreqDescending();
                        m_lastSortAscending = false;
                    }
                    else
                    {
                        Sort(SortBy.Frequency, true);
                        m_listHeader.SortFreqAscending();
                        m_lastSortAscending = true;
                    }
                }
            }
            else
            {
                // Nová hlavička => výchozí řazení.
                if ("Word".Equals(sortBy, StringComparison.OrdinalIgnoreCase))
                {
                    Sort(SortBy.Lexicographically, true);
                    m_listHeader.SortWordAscending();
                    m_lastSortAscending = true;
                    m_lastSort = "Word";
                }
                else
                {
                    Sort(SortBy.Frequency, true);
                    m_listHeader.SortFreqAscending();
                    m_lastSortAscending = true;
                    m_lastSort = "Count";
                }
            }
        }

        /// <summary>
        /// Fills menu items 1 to 4 with up to four suggestions and hides the rest. With two
        /// suggestions, j ends at 2, items 1 and 2 show, and 3 and 4 are collapsed. With five or
        /// more, the fifth makes j equal 5 and breaks before any assignment.
        /// </summary>
        private void ItemContextMenu_OnOpened(object sender, RoutedEventArgs e)
        {
            var menu = e.OriginalSource as ContextMenu;
            var typingError = menu.DataContext as TypingError;

            var customDictionary = m_document.Application.CustomDictionaries.ActiveCustomDictionary;
            SpellingSuggestions mySuggestions = m_document.Application.GetSpellingSuggestions(typingError?.Word, CustomDictionary: customDictionary);

            int j = 0;
            foreach (SpellingSuggestion suggestion in mySuggestions)
            {
                j++;
                if (j > 4) break;
                (menu.Items[j] as MenuItem).Header = suggestion.Name;
                (menu.Items[j] as MenuItem).Visibility = Visibility.Visible;
            }
            for (var i = j + 1; i < 5; i++)
                (menu.Items[i] as MenuItem).Visibility = Visibility.Collapsed;

        }

        #endregion private handlers
    }
}
