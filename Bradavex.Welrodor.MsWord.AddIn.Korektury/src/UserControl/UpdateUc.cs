/*
 * Drives the update dialog: switches its controls between the searching, update-available and
 * no-update states, lets the user download the installer package, and records a snooze when the
 * user cancels. For a download it asks for a folder, starting from a shell folder path read from
 * the registry. It builds the destination from that folder and the file name that Data extended
 * with the version, then starts an asynchronous FileDownload whose observer is given this control.
 * Each subscription handle is kept in a list and disposed by Dispose. Failures along the way are
 * logged and shown in message boxes. Both buttons close through CloseParentWindow, which turns a
 * failed window lookup into WindowClosingException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using NLog;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Exceptions;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl.UpdateObservers;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry;
using Bradavex.Welrodor.Net40.WebClient;
using MessageBox = System.Windows.MessageBox;
using RegistryKey = Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry.RegistryKey;
using Uri = System.Uri;
using UserControl = System.Windows.Controls.UserControl;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl
{
    /// <summary>
    /// Interaction logic for UpdateUc.xaml
    /// </summary>
    public partial class UpdateUc : System.Windows.Controls.UserControl, IDisposable
    {
        /// <summary>
        /// Source of the installer package, passed to FileDownload.
        /// </summary>
        private readonly Uri m_uri;
        /// <summary>
        /// Subscription handles returned by FileDownload.Subscribe; Dispose releases each of them.
        /// </summary>
        private readonly IList<IDisposable> m_listenerUnsubscribers;
        /// <summary>
        /// Starts as the base name given to the constructor. Data appends the version and ".msi",
        /// and DestinationFilePath joins the result with the chosen folder.
        /// </summary>
        private string m_fileName;
        /// <summary>
        /// Application name used in the update-available text. Falls back to the file name when
        /// null.
        /// </summary>
        private readonly string m_appNameHumanReadable;
        /// <summary>
        /// Registry key and value that GetDownloadFolderPath reads to find the starting folder for
        /// the folder dialog.
        /// </summary>
        private const string DOWNLOADS_FOLDER_REGISTRY_PATH =
            @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";
        private const string DOWNLOADS_FOLDER_REGISTRY_VALUE_NAME = @"{374DE290-123F-4565-9164-39C4925E467B}";
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Rejects a null uri and a null, empty or whitespace file name. A null throws
        /// ArgumentNullException; empty or whitespace throws ArgumentException.
        /// </summary>
        public UpdateUc(Uri uri, string fileName, string appNameHumanReadable)
        {
            if (uri == null)
                throw new ArgumentNullException("uri");
            if (string.IsNullOrWhiteSpace(fileName))
            {
                if (fileName == null)
                    throw new ArgumentNullException("fileName");
                throw new ArgumentException("Argument is empty or whitespace.", "fileName");
            }
            m_appNameHumanReadable = appNameHumanReadable ?? fileName;
            m_uri = uri;
            m_fileName = fileName;
            m_listenerUnsubscribers = new List<IDisposable>();
            InitializeComponent();
        }

        /// <summary>
        /// Shows the spinner, its label and Cancel, and hides the result text, Close, Download and
        /// the description. DownloadBtn_Click reuses this state to show download progress.
        /// </summary>
        private void SetSearchingUpdates()
        {
            Logger.Debug(string.Format("Setting {0} dialog to UPDATE_SEARCHING state.", "UpdateUc"));
            ShowUiElement(Spinner);
            ShowUiElement(SpinnerLabel);
            ShowUiElement(CancelBtn);

            HideUiElement(ResultText);
            HideUiElement(CloseBtn);
            HideUiElement(DownloadBtn);
            HideUiElement(VersionDescriptionText);
        }

        /// <summary>
        /// Shows Download, Cancel and the version description, and sets the result text to a
        /// two-line message naming the application.
        /// </summary>
        public void SetUpdateAvailable()
        {
            Logger.Debug(string.Format("Setting {0} dialog to UPDATE_AVALIABLE state.", "UpdateUc"));
            HideUiElement(SpinnerLabel);
            HideUiElement(Spinner);
            HideUiElement(CloseBtn);

            ShowUiElement(CancelBtn);
            ShowUiElement(DownloadBtn);
            ShowUiElement(VersionDescriptionText);
            
            ResultText.Content = string.Format("Je k dispozici nová verze programu\n{0}.", m_appNameHumanReadable);
        }

        /// <summary>
        /// Leaves Close as the only visible button. ResultText is not changed here, so it keeps its
        /// current content and visibility.
        /// </summary>
        public void SetNoUpdates()
        {
            Logger.Debug(string.Format("Setting {0} dialog to UPDATE_UNAVALIABLE state.", "UpdateUc"));
            HideUiElement(SpinnerLabel);
            HideUiElement(Spinner);
            HideUiElement(CancelBtn);
            HideUiElement(DownloadBtn);
            HideUiElement(VersionDescriptionText);

            ShowUiElement(CloseBtn);
        }

        /// <summary>
        /// Each call appends "_", the version and ".msi" to the current file name, so "Korektury"
        /// with version "2.1" becomes "Korektury_2.1.msi". The result text is the given text
        /// followed directly by the version, so any separator must be part of the text.
        /// </summary>
        public void Data(string text, string version)
        {
            m_fileName = m_fileName + "_" + version + ".msi";
            ResultText.Content = text + version;
        }

        /// <summary>
        /// Asks for a target folder, switches to the spinner state and starts the download in the
        /// background. Cancelling the folder dialog returns before any UI or registry change.
        /// </summary>
        private void DownloadBtn_Click(object sender, RoutedEventArgs e)
        {
            // Stays empty when the registry lookup fails, so the folder dialog then opens with no
            // folder preselected.
            var downloadsDirectory = string.Empty;
            try
            {
                downloadsDirectory = GetDownloadFolderPath();
            }catch(RegistryReadingException ex)
            {
                Logger.Warn(ex);
            }
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.SelectedPath = downloadsDirectory ?? string.Empty;
                dialog.ShowNewFolderButton = true;
                if (!dialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
                    return;
                downloadsDirectory = dialog.SelectedPath;
            }
            // The searching state is reused as download progress; its label is replaced on the
            // next line.
            SetSearchingUpdates();
            SpinnerLabel.Content = "Stahování instalačního balíčku.";
            // DestinationFilePath returns an empty string for an invalid file name. FileInfo then
            // throws ArgumentException for the empty path, which is caught below.
            var destinationFilePath = DestinationFilePath(downloadsDirectory);
            FileInfo destinationFileInfo;
            try
            {
                destinationFileInfo = new FileInfo(destinationFilePath);
            }
            catch (ArgumentNullException ex)
            {
                Logger.Error(ex);
                MessageBox.Show("Při aktualizaci se vyskytla chyba. Prosím kontaktujte autora programu.", "CAP.");
                return;
            }
            catch (SecurityException ex)
            {
                Logger.Error(ex);
                MessageBox.Show("Program nemá oprávnění vytvořit instalační soubor na disku.",
                    "Chyba aktualizace");
                return;
            }
            catch (ArgumentException ex)
            {
                Logger.Error(ex);
                MessageBox.Show("Při aktualizaci se vyskytla chyba. Prosím kontaktujte autora programu.",
                    "Chyba aktualizace");
                return;
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Error(ex);
                MessageBox.Show("Program nemá oprávnění vytvořit instalační soubor na disku.",
                    "Chyba aktualizace");
                return;
            }
            catch (PathTooLongException ex)
            {
                Logger.Error(ex);
                MessageBox.Show("Při aktualizaci se vyskytla chyba. Prosím kontaktujte autora programu.",
                    "Chyba aktualizace");
                return;
            }
            catch (NotSupportedException ex)
            {
                Logger.Error(ex);
                MessageBox.Show("Cesta k aktualizačnímu programu na disku obsahuje nepovolené znaky. " +
                                "Prosím kontaktujte autora programu.", "Chyba aktualizace");
                return;
            }
            FileDownload fileDownload;
            try
            {
                fileDownload = new FileDownload(m_uri, destinationFileInfo, System.Threading.ApartmentState.STA);
            }
            catch (ArgumentNullException ex)
            {
                Logger.Error(ex);
                MessageBox.Show("Při aktualizaci se vyskytla chyba. Prosím kontaktujte autora programu.",
                        "Chyba aktualizace");
                    return;
            }
            // The observer is given this control. The returned handle is stored so Dispose can end
            // the subscription.
            var listener = fileDownload.Subscribe(new DownloadObserver(this));
            m_listenerUnsubscribers.Add(listener);
            fileDownload.DownloadAsync(20000); //update will be downloaded async and will run in background
            // Starting a download clears both background-update values that CancelBtn_Click sets
            // for a snooze.
            var key = RegistryKey.Create(RegistryHive.CurrentUser, @"Software\BRADAVEX\AddIns\Korektury\");
            Registry.SetValue(key.FullKey, "BackgroundUpdateSnooze", string.Empty);
            Registry.SetValue(key.FullKey, "BackgroundUpdate", string.Empty);
        }

        /// <summary>
        /// If the hosting window cannot be found, the user is told to close the dialog with its
        /// close box; the exception is not propagated.
        /// </summary>
        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CloseParentWindow();
            }
            catch (WindowClosingException ex)
            {
                Logger.Error(ex);
                MessageBox.Show(
                    "Nepodařilo se zavřít dialogové okno aktualizace. Prosím uzavřete dialogové okno " +
                    "červeným křížkem umístěným vpravo nahoře.",
                    "Chyba při zavírání okna.");
            }
        }

        /// <summary>
        /// Records a snooze under the add-in's current-user key: the current local time as text and
        /// the marker "snooze". The values are written before closing, so they remain even if
        /// closing fails.
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            var key = RegistryKey.Create(RegistryHive.CurrentUser, @"Software\BRADAVEX\AddIns\Korektury\");
            Registry.SetValue(key.FullKey, "BackgroundUpdateSnooze", DateTime.Now.ToString());
            Registry.SetValue(key.FullKey, "BackgroundUpdate", "snooze");
            try
            {
                CloseParentWindow();
            }
            catch (WindowClosingException ex)
            {
                Logger.Error(ex);
                MessageBox.Show(
                    "Nepodařilo se zavřít dialogové okno aktualizace. Prosím uzavřete dialogové okno " +
                    "červeným křížkem umístěným vpravo nahoře.",
                    "Chyba při zavírání okna.");
            }
        }

        /// <summary>
        /// Returns the folder joined with the file name. Returns an empty string, after logging,
        /// when the file name contains a character not allowed in file names or Path.Combine
        /// rejects the folder.
        /// </summary>
        private string DestinationFilePath(string downloadsDirectory)
        {
            var result = string.Empty;
            if (m_fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                Logger.Error(string.Format("File name \"{0}\" is not a valid file name.", m_fileName));
                return result;
            }
            try
            {
                result = Path.Combine(downloadsDirectory, m_fileName);
            }
            catch (ArgumentNullException ex)
            {
                Logger.Error(ex);
            }
            catch (ArgumentException ex)
            {
                Logger.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Finds the hosting Window and closes it. A failed lookup or a missing window is logged
        /// and thrown as WindowClosingException, which both button handlers catch.
        /// </summary>
        public void CloseParentWindow()
        {
            Window window = null;
            try
            {
                window = Window.GetWindow(this);
            }
            catch (ArgumentNullException ex)
            {
                Logger.Error(ex);
                throw new WindowClosingException("dependencyObject is null.", ex);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Error(ex);
                throw new WindowClosingException(ex.Message, ex);
            }
            if (window == null)
            {
                var errorMessage = string.Format("Cannot get parent Window instance of {0} dialog.", "UpdateUc");
                Logger.Error(errorMessage);
                throw new WindowClosingException(errorMessage);
            }
            window.Close();
        }

        /// <summary>
        /// Hidden keeps the element's layout space, unlike Collapsed.
        /// </summary>
        private void HideUiElement(UIElement uiElement)
        {
            Logger.Debug(string.Format("Setting UIElement {0} visibility to Hidden.", uiElement.GetType()));
            uiElement.Visibility = Visibility.Hidden;
        }

        private void ShowUiElement(UIElement uiElement)
        {
            Logger.Debug(string.Format("Setting UIElement {0} visibility to Visible.", uiElement.GetType()));
            uiElement.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Reads the shell folder path from the current user's registry. Security, I/O and argument
        /// failures of the read, and a missing, empty or non-string value, all become
        /// RegistryReadingException.
        /// </summary>
        private string GetDownloadFolderPath()
        {
            var keyName = DOWNLOADS_FOLDER_REGISTRY_PATH;
            var valueName = DOWNLOADS_FOLDER_REGISTRY_VALUE_NAME;
            object regValue = null;
            try
            {
                // Registry.GetValue returns null when the key does not exist, and the given
                // default, here an empty string, when only the value is missing. Both cases are
                // rejected by the check below.
                regValue = Registry.GetValue(keyName, valueName, string.Empty);
            }
            catch (SecurityException ex)
            {
                Logger.Warn(ex);
                throw new RegistryReadingException("The user does not have the permissions required to " +
                                                   "read from the registry key. See inner exception.",
                    ex);
            }
            catch (IOException ex)
            {
                Logger.Warn(ex);
                throw new RegistryReadingException("The RegistryKey that contains the specified value has " +
                                                   "been marked for deletion. See inner exception.",
                    ex);
            }
            catch (ArgumentException ex)
            {
                Logger.Warn(ex);
                throw new RegistryReadingException(
                    string.Format("The registry keyName \"{0}\" does not begin with a valid registry root.", keyName),
                    ex);
            }
            // A value that is not a string gives null from the as cast and is rejected like an
            // empty one.
            if (regValue == null || string.IsNullOrWhiteSpace(regValue as string))
                throw new RegistryReadingException(string.Format("keyName: \"{0}\" or valueName: \"{1}\" does not exists.",
                    keyName, valueName));
            return regValue.ToString();
        }

        /// <summary>
        /// Disposes each stored subscription handle, ending the observer's link to every download
        /// started from this control.
        /// </summary>
        public void Dispose()
        {
            foreach (var unsubscriber in m_listenerUnsubscribers)
                unsubscriber.Dispose();
        }
    }
}
