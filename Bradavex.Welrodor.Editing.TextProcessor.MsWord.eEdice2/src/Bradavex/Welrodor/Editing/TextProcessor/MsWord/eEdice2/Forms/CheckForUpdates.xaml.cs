using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using NLog;
using RegistryKey = Bradavex.Welrodor.TextEditingTools.Commons.WindowsRegistry.RegistryKey;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// eEdice update check window: first the search, then either the new version with its change
    /// list, or a message that the installed version is current. Snoozing writes "snooze" and the
    /// date to the registry; the background check then offers nothing for seven days.
    /// </summary>
    public partial class CheckForUpdates : UserControl
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public CheckForUpdates(string caption)
        {
            InitializeComponent();
            CaptionText.Content = caption;
            SetSearchingUpdates();
        }

        /// <summary>
        /// Text of the check's result.
        /// </summary>
        public void Data(string text)
        {
            ResultText.Text = text;
        }

        private void SetSearchingUpdates()
        {
            Logger.Debug("Setting CheckForUpdates dialog to UPDATE_SEARCHING state.");
            Spinner.Visibility = Visibility.Visible;
            ResultText.Visibility = Visibility.Hidden;
            VersionDescriptionText.Visibility = Visibility.Hidden;
            SnoozeBtn.Visibility = Visibility.Collapsed;
        }

        public void SetUpdateAvailable()
        {
            Logger.Debug("Setting CheckForUpdates dialog to UPDATE_AVALIABLE state.");
            Spinner.Visibility = Visibility.Collapsed;
            ResultText.Visibility = Visibility.Visible;
            VersionDescriptionText.Visibility = Visibility.Visible;
            SnoozeBtn.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The change list is hidden entirely, so the window can shrink to the result text.
        /// </summary>
        public void SetNoUpdates()
        {
            Logger.Debug("Setting CheckForUpdates dialog to UPDATE_UNAVALIABLE state.");
            Spinner.Visibility = Visibility.Collapsed;
            ResultText.Visibility = Visibility.Visible;
            VersionDescriptionText.Visibility = Visibility.Collapsed;
            SnoozeBtn.Visibility = Visibility.Collapsed;
        }

        private void SnoozeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The date is written in the current culture, which is the one the background check
            // parses it with.
            var key = RegistryKey.Factory.Build(RegistryHive.CurrentUser, Properties.Resources.Registry_Sablona_eEdice_KeyPath);
            Registry.SetValue(key.FullKey, Properties.Resources.Registry_BackgroundUpdateSnooze, DateTime.Now.ToString());
            Registry.SetValue(key.FullKey, Properties.Resources.Registry_BackgroundUpdate, "snooze");
            CloseParentWindow();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            CloseParentWindow();
        }

        private void CloseParentWindow()
        {
            var window = Window.GetWindow(this);
            if (window == null)
            {
                Logger.Error("Cannot get parent Window instance of CheckForUpdates dialog.");
                return;
            }
            window.Close();
        }
    }
}
