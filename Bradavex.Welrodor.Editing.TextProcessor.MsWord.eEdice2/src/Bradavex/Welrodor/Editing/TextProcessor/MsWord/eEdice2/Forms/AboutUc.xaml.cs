/*
 * Shows the add-in's version in a WPF user control and closes the window that hosts it when its
 * close button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using NLog;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms
{
    /// <summary>
    /// About window with the add-in's version.
    /// </summary>
    public partial class AboutUc : UserControl
    {
        public const string VERSION_CONTENT_FORMAT = "verze {0}";
        public const string UNDEFINED_PLACEHOLDER = "<undefined>";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public AboutUc(string version)
        {
            InitializeComponent();
            // A null version is shown as "verze <undefined>", while "2.1" gives "verze 2.1".
            Version.Content = string.Format(VERSION_CONTENT_FORMAT, version ?? UNDEFINED_PLACEHOLDER);
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Logger.Info("User clicked on CloseButton_OnClick.");
            e.Handled = true;
            var window = Window.GetWindow(this);
            // When the control is not hosted in a Window, there is nothing to close and only an
            // error is logged.
            if (window == null)
            {
                Logger.Error("Cannot close window.");
                return;
            }
            window.Close();
        }
    }
}
