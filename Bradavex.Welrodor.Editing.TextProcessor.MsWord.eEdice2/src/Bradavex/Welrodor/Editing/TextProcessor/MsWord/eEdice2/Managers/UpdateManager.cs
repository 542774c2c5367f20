/*
 * Compares the running assembly's version with the newest version reported by a web service and,
 * when a strictly newer one exists, shows a window with both versions and the change description.
 * The check runs through SoftwareUpdateChecker with two callbacks: one for a result and one for a
 * failure reason. The result callback may run on another thread, so all window work goes through
 * the dispatcher of a control created on the calling thread. A failed check ends with a message
 * box that includes the reason.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util;
using Bradavex.Welrodor.Software.Updating;
using Bradavex.Welrodor.Software.Updating.Abstractions;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers
{
    public class UpdateManager
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Zkontroluje dostupnost nových verzí a v případě, že je nová verze dostupná zobrazí informační okno
        /// </summary>
        public void CheckForUpdate()
        {
            string assemblyVersionString = AssemblyUtil.GetExecutingAssemblyVersion();
            // The installed version is parsed once, before the check, and is captured by the
            // callback for both the comparison and the message text.
            SoftwareVersion installedVersion = AssemblyUtil.ParseAssemblyVersion(assemblyVersionString);

            // The control is created here, on the calling (UI) thread, so its dispatcher is that
            // thread's.
            CheckForUpdates checkForUpdatesUserControl = new CheckForUpdates("Kontrola aktualizací");

            SoftwareUpdateChecker softwareUpdateChecker = new SoftwareUpdateChecker(new WebserviceUpdaterCheckProvider(), result =>
            {
                // CompareTo greater than zero means only a strictly newer version shows the
                // window; an equal or older one shows nothing.
                if (result.Version.CompareTo(installedVersion) > 0)
                {
                    // The window is built, filled and shown through the control's dispatcher,
                    // because the callback may run on a thread other than the one that created
                    // the control.
                    checkForUpdatesUserControl.Dispatcher.Invoke(() =>
                    {
                        Window window = new Window { Width = 310, Height = 340, WindowStartupLocation = WindowStartupLocation.CenterScreen, ResizeMode = ResizeMode.NoResize, Title = "Kontrola aktualizací eEdice.", Content = checkForUpdatesUserControl };

                        // The message holds three lines: the availability notice, the new version
                        // in parentheses, and the installed version.
                        checkForUpdatesUserControl.Data("Je k dispozici nová verze eEdice.\n(" + result.Version + ")\n" + "Aktuální verze je " + installedVersion);

                        FlowDocument flowDocument = new FlowDocument();

                        Paragraph heading = new Paragraph();
                        heading.FontSize = 24;
                        heading.Inlines.Add(new Run("Přehled změn"));
                        heading.LineHeight = 12;
                        flowDocument.Blocks.Add(heading);

                        Paragraph paragraph = new Paragraph();
                        // The change description is shown as one plain-text run under the heading.
                        paragraph.Inlines.Add(new Run(result.Description));
                        flowDocument.Blocks.Add(paragraph);

                        checkForUpdatesUserControl.VersionDescriptionText.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                        checkForUpdatesUserControl.VersionDescriptionText.Document = flowDocument;

                        checkForUpdatesUserControl.SetUpdateAvailable();

                        // Show is non-modal, so the window stays open without blocking the thread.
                        window.Show();
                    });
                }
                
            }, reason =>
            {
                // The failure reason is appended on a new line after the fixed message.
                System.Windows.Forms.MessageBox.Show("Při získávání informací o nové verzi se vyskytla chyba. Zkuste to prosím později.\n" + reason, "Chyba.");
            });
            // Both callbacks are attached in the constructor, before Check starts the query.
            softwareUpdateChecker.Check();
        }
    }
}
