/*
 * Reacts to the outcome of an installer download for an update control: a result starts the
 * downloaded file through the shell, an error shows a message and calls SetUpdateAvailable on the
 * control, and completion closes the control's parent window. Only the result waits for the
 * Dispatcher with Invoke, while error and completion are queued with BeginInvoke.
 */
using System;
using System.Diagnostics;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Exceptions;
using Bradavex.Welrodor.Net40.WebClient;
using NLog;
using MessageBox = System.Windows.MessageBox;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl.UpdateObservers
{
    /// <summary>
    /// Follows the installer download for the update dialog. FileDownload calls it on the download
    /// thread, so every change of the dialog goes through the dialog's Dispatcher.
    /// </summary>
    public class DownloadObserver : IObserver<FileDownloadResult>
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly UpdateUc m_updateUc;

        public DownloadObserver(UpdateUc updateUc)
        {
            m_updateUc = updateUc;
        }

        /// <summary>
        /// The installer has been downloaded: it is started through the shell.
        /// </summary>
        public void OnNext(FileDownloadResult value)
        {
            Logger.Info(value);
            m_updateUc.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // Process.Start returns null when it starts no new process, so the null check
                    // keeps Dispose from throwing; the process handle is not kept.
                    Process.Start(value.FilePath)?.Dispose();
                }
                catch (Exception ex)
                {
                    // Catching here stops a start failure from coming back through Invoke to the
                    // calling thread.
                    Logger.Error(ex);
                    MessageBox.Show(string.Format("Instalační balíček {0} se nepodařilo spustit.", value.FilePath),
                        "Chyba aktualizace");
                }
            }));
        }

        public void OnError(Exception error)
        {
            Logger.Error(error);
            m_updateUc.Dispatcher.BeginInvoke(new Action(() =>
            {
                MessageBox.Show("Instalační balíček se nepodařilo stáhnout. Zkuste to prosím znovu později.",
                    "Chyba aktualizace");
                m_updateUc.SetUpdateAvailable();
            }));
        }

        public void OnCompleted()
        {
            m_updateUc.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    m_updateUc.CloseParentWindow();
                }
                catch (WindowClosingException ex)
                {
                    // A window that fails to close is only logged; the user sees no message.
                    Logger.Error(ex);
                }
            }));
        }
    }
}
