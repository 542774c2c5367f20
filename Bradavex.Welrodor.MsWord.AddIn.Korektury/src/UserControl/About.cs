/*
 * Shows the add-in's about panel: labels with the name and version, a button that opens the add-in
 * license in a modal window, a button that opens the dictionary license file, links, and a close
 * button. The constructor replaces any null service with a null-object implementation. Each click
 * handler logs the click, does its work and marks the routed event handled. Three helpers find the
 * hosting Window through Window.GetWindow. Closing throws when there is no window, while hiding
 * and showing report the problem through the dialog service and continue. Links and the dictionary
 * file are opened through Process.Start, and a failure there is logged and shown to the user, not
 * rethrown.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using FontAwesome.WPF;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Service;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.NullObject;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Uri = System.Uri;
using UserControl = System.Windows.Controls.UserControl;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Title used in the caption of every error dialog this control raises, through
        /// ERROR_CAPTION_FORMAT.
        /// </summary>
        public const string UC_NAME = "O programu";
        /// <summary>
        /// Filled with the handler name, for example "User clicked on CloseButton_OnClick.".
        /// </summary>
        public const string DEBUG_LOGGING_CLICK_FORMAT = "User clicked on {0}.";
        public const string ERROR_CAPTION_FORMAT = "Chyba - {0}";
        /// <summary>
        /// Formats the version label, so "1.2" becomes "verze 1.2".
        /// </summary>
        public const string VERSION_CONTENT_FORMAT = "verze {0}";
        public const string UNDEFINED_PLACEHOLDER = "<undefined>";

        private static readonly NLog.ILogger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly IRegistryReaderService m_registryReaderService;
        private readonly IDialogService m_dialogService;
        private readonly IAddInNameService m_addInNameService;

        /// <summary>
        /// Null services are replaced with null-object implementations, so the handlers call them
        /// without checks. A null name or version shows "&lt;undefined&gt;".
        /// </summary>
        public About(string name, string version, IRegistryReaderService registryReaderService,
            IDialogService dialogService, IAddInNameService addInNameService)
        {
            m_registryReaderService = registryReaderService ?? new NullRegistryReaderService();
            m_dialogService = dialogService ?? new NullDialogService();
            m_addInNameService = addInNameService ?? new NullAddInNameService();
            // InitializeComponent must run before the label assignments below, because it creates
            // the Name and Version controls declared in the XAML.
            InitializeComponent();
            Name.Content = name ?? UNDEFINED_PLACEHOLDER;
            Version.Content = string.Format(VERSION_CONTENT_FORMAT, version ?? UNDEFINED_PLACEHOLDER);
        }

        /// <summary>
        /// Hides the dialog that hosts this control while the license window is open, and shows it
        /// again once that window closes.
        /// </summary>
        private void LicenseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Logger.Info(string.Format(DEBUG_LOGGING_CLICK_FORMAT, "LicenseButton_OnClick"));
            var license = new Licence();
            var addInName = m_addInNameService.Name();
            var window = CreateLicenseWindow(license, addInName);
            // ShowDialog blocks until the license window closes, so the parent is hidden before
            // the call and shown after it returns.
            HideParentWindow();
            window.ShowDialog();
            ShowParentWindow();
            e.Handled = true;
        }

        /// <summary>
        /// Builds a fixed-size, topmost window centered on the screen, with the license control as
        /// content and the add-in name in the title.
        /// </summary>
        private Window CreateLicenseWindow(Licence license, string addInName)
        {
            return new Window
            {
                Width = 410,
                Height = 440,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                Topmost = true,
                Title = string.Format("Licence programu {0}",addInName),
                Content = license
            };
        }

        /// <summary>
        /// Disables the dictionary button and replaces its text with a small spinning gray icon.
        /// HideDictionaryLicenseProgress undoes both.
        /// </summary>
        private void ShowDictionaryLicenseProgress()
        {
            DictionaryLicenseButton.IsEnabled = false;
            var spinner = new ImageAwesome
            {
                Name = "Spinner",
                Foreground =
                    new SolidColorBrush(Color.FromRgb(128, 128, 128)),
                Icon = FontAwesomeIcon.Spinner,
                Spin = true,
                Height = 12,
                Width = 12,
                Margin = new Thickness(0, 0, 0, 0)
            };
            DictionaryLicenseButton.Content = spinner;
        }

        /// <summary>
        /// Restores the button text and enables the button again. It is called from a finally
        /// block, so a failed open still leaves the button usable.
        /// </summary>
        private void HideDictionaryLicenseProgress()
        {
            DictionaryLicenseButton.Content = "O slovníku";
            DictionaryLicenseButton.IsEnabled = true;
        }

        /// <summary>
        /// Opens the clicked link's absolute URI through Process.Start and marks the navigation
        /// handled.
        /// </summary>
        private void Hyperlink_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var path = e.Uri.AbsoluteUri;
            var isStarted = false;
            var processId = 0;
            try
            {
                using (var process = new Process())
                {
                    // On .NET Framework, ProcessStartInfo uses shell execution by default, so the
                    // URI is opened by the program the system associates with it.
                    process.StartInfo = new ProcessStartInfo(path);
                    isStarted = process.Start();
                    // Process.Id is read inside the using block, before the Process object is
                    // disposed. A shell start that hands the link to a running browser starts no
                    // process, and reading its id would throw.
                    processId = isStarted ? process.Id : 0;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and shown in a dialog owned by the process's main window.
                // isStarted stays false, so the log line below reports id 0.
                Logger.Error(ex);
                var text = "Vyskytla se chyba při otevírání odkazu. " +
                           string.Format("Odkaz {0} se nepodařilo otevřít.", path);
                    m_dialogService.ShowDialog(Util.WindowHandle.CurrentProcessMainWindowHandle, text,
                        string.Format(ERROR_CAPTION_FORMAT, UC_NAME));
            }
            Logger.Info(isStarted
                ? string.Format("Process with id={0} successfuly started.", processId)
                : string.Format("Process with id={0} did not started.", processId));
            e.Handled = true;
        }

        /// <summary>
        /// Handled is set before closing, because CloseParentWindow throws when no window hosts
        /// this control.
        /// </summary>
        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Logger.Info(string.Format(DEBUG_LOGGING_CLICK_FORMAT, "CloseButton_OnClick"));
            e.Handled = true;
            CloseParentWindow();
        }

        /// <summary>
        /// Unlike the hide and show helpers, this throws instead of reporting the problem when no
        /// Window hosts this control.
        /// </summary>
        private void CloseParentWindow()
        {
            var window = Window.GetWindow(this);
            if (window == null)
            {
                Logger.Error("Cannot close window.");
                throw new Exception("Nelze zavřít dialogové okno.");
            }
            window.Close();
        }

        /// <summary>
        /// If no hosting window is found, the problem is shown through the dialog service and the
        /// method returns without hiding anything.
        /// </summary>
        private void HideParentWindow()
        {
            var window = Window.GetWindow(this);
            if (window == null)
            {
                var errorText = "Nelze skrýt dialogové okno.";
                Logger.Error(errorText);
                m_dialogService.ShowDialog(Util.WindowHandle.CurrentProcessMainWindowHandle, errorText,
                    string.Format(ERROR_CAPTION_FORMAT, UC_NAME));
                return;
            }
            window.Hide();
        }

        /// <summary>
        /// Counterpart of HideParentWindow: shows the hosting window again, or reports that it
        /// cannot be found.
        /// </summary>
        private void ShowParentWindow()
        {
            var window = Window.GetWindow(this);
            if (window == null)
            {
                var errorText = "Nelze zobrazit dialogové okno.";
                Logger.Error(errorText);
                m_dialogService.ShowDialog(Util.WindowHandle.CurrentProcessMainWindowHandle, errorText,
                    string.Format(ERROR_CAPTION_FORMAT, UC_NAME));
                return;
            }
            window.Show();
        }

        /// <summary>
        /// Opens the dictionary license RTF file from the lexicon folder recorded in the registry,
        /// with a spinner on the button while it works. It then closes the about dialog whether or
        /// not the file opened.
        /// </summary>
        private void DictionaryLicenseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Logger.Info(string.Format(DEBUG_LOGGING_CLICK_FORMAT, "DictionaryLicenseButton_OnClick"));
            ShowDictionaryLicenseProgress();
            var key = RegistryKey.Create(Microsoft.Win32.RegistryHive.CurrentUser,
                @"Software\BRADAVEX\Lexicons\OldCzech");
            // The folder comes from the LexiconsFolder value under the current user's OldCzech
            // lexicon key. For a folder of C:\Lex the path becomes
            // C:\Lex\Dictionary.Info.cs-cz.rtf.
            var path = System.IO.Path.Combine(m_registryReaderService.ReadStringValue(key, "LexiconsFolder"),
                "Dictionary.Info.cs-cz.rtf");
            var isStarted = false;
            var processId = 0;
            try
            {
                using (var process = new Process())
                {
                    process.StartInfo = new ProcessStartInfo(path);
                    isStarted = process.Start();
                    processId = isStarted ? process.Id : 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                var text = "Vyskytla se chyba při otevírání souboru s textem licence. " +
                           string.Format("Soubor {0} se nepodařilo otevřít.", path);
                m_dialogService.ShowDialog(Util.WindowHandle.CurrentProcessMainWindowHandle, text,
                    string.Format(ERROR_CAPTION_FORMAT, UC_NAME));
            }
            finally
            {
                // Runs whether or not the open succeeded, so the spinner is always replaced before
                // the handler continues.
                HideDictionaryLicenseProgress();
            }
            Logger.Info(isStarted
                ? string.Format("Process with id={0} successfuly started.", processId)
                : string.Format("Process with id={0} did not started.", processId));
            e.Handled = true;
            // Runs after logging and after the button has been restored. It throws if no window
            // hosts this control.
            CloseParentWindow();
        }
    }
}
