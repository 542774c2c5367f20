using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Threading;

namespace Bradavex.Welrodor.Net40.WebClient
{
	public class FileDownload : IObservable<FileDownloadResult>
	{
		private Thread m_timeoutThread;
		private Thread m_downloadThread;
		private readonly List<IObserver<FileDownloadResult>> m_observers;
		private readonly Uri m_uri;
		private readonly FileInfo m_fileInfo;
		private readonly ApartmentState m_apartmentState;
		private int m_ended;
		public FileDownload(Uri uri, FileInfo fileInfo, ApartmentState apartmentState = ApartmentState.STA)
		{
			if (uri == null)
			{
				throw new ArgumentNullException(nameof(uri));
			}

			if (fileInfo == null)
			{
				throw new ArgumentNullException(nameof(fileInfo));
			}

			m_uri = uri;
			m_fileInfo = fileInfo;
			m_apartmentState = apartmentState;
			m_observers = new List<IObserver<FileDownloadResult>>();
		}
		public void DownloadAsync(int timeoutInMilliseconds = 20000)
		{
			// The timeout thread starts first because the success and error paths abort
			// m_timeoutThread, which must already exist.
			StartTimeout(timeoutInMilliseconds);
			StartDownload();
		}

		private void StartDownload()
		{
			// Resolving the full path up front turns path and permission problems into OnError
			// calls before any thread starts.
			string fileFullPath;
			try
			{
				fileFullPath = m_fileInfo.FullName;
			}
			catch (PathTooLongException exception)
			{
				ErrorOccured(exception);
				return;
			}
			catch (SecurityException exception)
			{
				ErrorOccured(exception);
				return;
			}

			m_downloadThread = new Thread(() =>
			{
				// This sets the protocol for the whole process, limiting every later request to
				// TLS 1.2.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				using (var webClient = new System.Net.WebClient())
				{
					try
					{
						webClient.DownloadFile(m_uri, fileFullPath);
					}
					catch (ArgumentNullException exception)
					{
						ErrorOccured(exception);
						return;
					}
					catch (WebException exception)
					{
						ErrorOccured(exception);
						return;
					}
					catch (NotSupportedException exception)
					{
						ErrorOccured(exception);
						return;
					}
				}
				string url;
				try
				{
					// OriginalString is the address text as given to the Uri, not a normalized
					// form.
					url = m_uri.OriginalString;
				}
				catch (InvalidOperationException exception)
				{
					ErrorOccured(exception);
					return;
				}

				var fileDownloadResult = FileDownloadResult.Factory.CreateResult("File downloaded.", fileFullPath,
					url);
				FileDownloaded(fileDownloadResult);
			});
			// Both worker threads share the chosen apartment state, STA by default.
			m_downloadThread.SetApartmentState(m_apartmentState);
			m_downloadThread.Start();
		}

		private void FileDownloaded(FileDownloadResult fileDownloadResult)
		{
			// Stops the timer so it cannot abort this thread and report a timeout after the file
			// has arrived; a timer that ended first has the only say.
			if (!EndFirst()) return;
			m_timeoutThread.Abort();
			// Observers run on the download thread, not on the caller's thread.
			foreach (var observer in m_observers)
			{
				observer.OnNext(fileDownloadResult);
			}
			DownloadComplete();
		}

		private void DownloadComplete()
		{
			foreach (var observer in m_observers)
			{
				observer.OnCompleted();
			}
		}

		private void ErrorOccured(Exception exception)
		{
			// The timeout thread reports its own error through here, and aborting itself would
			// stop it before observers are told. It has ended first before it aborted the download.
			if (Thread.CurrentThread != m_timeoutThread)
			{
				if (!EndFirst()) return;
				m_timeoutThread.Abort();
			}
			foreach (var observer in m_observers)
			{
				observer.OnError(exception);
			}
		}
		/// <summary>
		/// True only for the first of the two threads to end; that one stops the other and reports,
		/// so a download that ends as the time limit runs out gives one result.
		/// </summary>
		private bool EndFirst() => Interlocked.Exchange(ref m_ended, 1) == 0;

		private void StartTimeout(int timeoutInMilliseconds)
		{
			m_timeoutThread = new Thread(() =>
			{
				Thread.Sleep(timeoutInMilliseconds);
				if (!EndFirst()) return;
				m_downloadThread.Abort();

				var message = string.Format("Download timeout ({0}) miliseconds", timeoutInMilliseconds);
				var exception = new TimeoutException(message);
				ErrorOccured(exception);
			});
			m_timeoutThread.SetApartmentState(m_apartmentState);
			m_timeoutThread.Start();
		}
		public IDisposable Subscribe(IObserver<FileDownloadResult> observer)
		{
			// An observer that is already subscribed is not added again, so it gets each
			// notification once.
			if (!m_observers.Contains(observer))
			{
				m_observers.Add(observer);
			}

			return new Unsubscriber(m_observers, observer);
		}
	}
}
