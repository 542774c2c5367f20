/*
 * Downloads one URI to a local file on a background thread while a second thread sleeps for the
 * time limit. Whichever thread finishes first claims the shared m_ended flag, aborts the other
 * thread and passes a single FileDownloadResult to the registered callbacks. The winning thread
 * reads the callback list and then clears it, so callbacks should be added before
 * DownloadToTempAsync is called. The timeout thread is created before the download thread, so
 * m_timeoutThread is already set when the download thread aborts it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.eEdice.WebClient
{
    public class FileDownload
    {
        private Thread m_timeoutThread;
        private Thread m_downloadThread;
        private readonly Uri m_uri;
        private readonly FileInfo m_fileInfo;
        private readonly IList<Action<FileDownloadResult>> m_callbacks;
        /// <summary>
        /// Stays 0 while both threads run and becomes 1 once one of them ends; it is changed only
        /// through the Interlocked.Exchange in EndFirst.
        /// </summary>
        private int m_ended;

        #region ConstructorAndDestructor

        public FileDownload(string uri, string filePath)
        {
            m_uri = new Uri(uri);
            m_fileInfo = new FileInfo(filePath);
            m_callbacks = new List<Action<FileDownloadResult>>();
        }

        public FileDownload(Uri uri, FileInfo fileInfo)
        {
            Guard.ArgumentNotNull(nameof(uri), uri);
            Guard.ArgumentNotNull(nameof(fileInfo), fileInfo);
            m_uri = uri;
            m_fileInfo = fileInfo;
            m_callbacks = new List<Action<FileDownloadResult>>();
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Returns false and adds nothing when an equal delegate is already in the list; delegates
        /// are equal when they share the same method and target.
        /// </summary>
        public bool AddCallback(Action<FileDownloadResult> method)
        {
            var existed = m_callbacks.Contains(method);
            if (!existed)
                m_callbacks.Add(method);
            return !existed;
            
        }
        
        /// <summary>
        /// Returns at once, and the result arrives only through the callbacks; the file is written
        /// to the path given to the constructor, and the default limit of 3600 is 3.6 seconds.
        /// </summary>
        public void DownloadToTempAsync(int timeoutInMilliseconds = 3600)
        {
            // The timeout thread is started first, so m_timeoutThread exists before the download
            // thread may abort it.
            StartTimeout(timeoutInMilliseconds);
            StartDownload();
        }

        #endregion

        #region PrivateMethods

        private void StartDownload()
        {
            // Each run sets the process-wide ServicePointManager.SecurityProtocol to TLS 1.2
            // alone, which affects every other ServicePointManager user in the process.
            m_downloadThread = new Thread(() =>
            {
                //Zbog greske "Could not create SSL/TLS secure channel"???
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var webClient = new System.Net.WebClient())
                {
                    try
                    {
                        // DownloadFile blocks until the whole file is written; each handled
                        // exception type reports Error true with the exception's message.
                        webClient.DownloadFile(m_uri, m_fileInfo.FullName);
                        // If the timeout thread has already claimed the end, this thread returns
                        // silently and reports nothing.
                        if (!EndFirst()) return;
                        m_timeoutThread.Abort();
                        const string message = "File downloaded.";
                        var result = FileDownloadResult.Factory.Create(false, false, message, m_fileInfo,
                            m_uri);
                        InvokeCallbacks(result);
                    }
                    catch (ArgumentNullException exception)
                    {
                        if (!EndFirst()) return;
                        m_timeoutThread.Abort();
                        var message = string.Format(exception.Message);
                        var result = FileDownloadResult.Factory.Create(false, true, message, m_fileInfo,
                            m_uri);
                        InvokeCallbacks(result);
                    }
                    catch (WebException exception)
                    {
                        if (!EndFirst()) return;
                        m_timeoutThread.Abort();
                        var message = string.Format(exception.Message);
                        var result = FileDownloadResult.Factory.Create(false, true, message, m_fileInfo,
                            m_uri);
                        InvokeCallbacks(result);
                    }
                    catch (NotSupportedException exception)
                    {
                        if (!EndFirst()) return;
                        m_timeoutThread.Abort();
                        var message = string.Format(exception.Message);
                        var result = FileDownloadResult.Factory.Create(false, true, message, m_fileInfo,
                            m_uri);
                        InvokeCallbacks(result);
                    }
                }
            });
            m_downloadThread.SetApartmentState(ApartmentState.STA);
            m_downloadThread.Start();
        }

        /// <summary>
        /// True only for the first of the two threads to end; that one stops the other and reports,
        /// so a download that ends as the time limit runs out still gives one result.
        /// </summary>
        private bool EndFirst() => Interlocked.Exchange(ref m_ended, 1) == 0;

        /// <summary>
        /// Called only by the thread that ended first (EndFirst); it delivers the one result to
        /// every callback registered at that moment.
        /// </summary>
        private void InvokeCallbacks(FileDownloadResult fileDownloadResult)
        {
            foreach (var callback in m_callbacks)
            {
                callback?.Invoke(fileDownloadResult);
            }
            // Clearing drops the callbacks once they have had their result.
            m_callbacks.Clear();
        }

        private void StartTimeout(int timeoutInMilliseconds)
        {
            m_timeoutThread = new Thread(() =>
            {
                // With the default 3600 this thread wakes after 3.6 seconds and reports only if
                // the download has not already claimed the end.
                Thread.Sleep(timeoutInMilliseconds);
                if (!EndFirst()) return;
                // The result reports Timeout true and Error false; because EndFirst already
                // returned true here, the download thread can no longer report.
                m_downloadThread.Abort();
                var message = $"Download timeout ({timeoutInMilliseconds}) milliseconds";
                var result = FileDownloadResult.Factory.Create(true, false, message, m_fileInfo,
                    m_uri);
                InvokeCallbacks(result);
            });
            m_timeoutThread.Start();
        }

        #endregion
    }
}
