using System;
using System.Collections.Generic;

namespace Bradavex.Welrodor.Net40.WebClient
{
	/// <summary>
	/// Odhlásí pozorovatele ze seznamu, do kterého ho <see cref="FileDownload.Subscribe"/> přihlásil.
	/// </summary>
	public class Unsubscriber : IDisposable
	{
		private readonly List<IObserver<FileDownloadResult>> m_observers;
		private readonly IObserver<FileDownloadResult> m_observer;

		public Unsubscriber(List<IObserver<FileDownloadResult>> observers, IObserver<FileDownloadResult> observer)
		{
			m_observers = observers;
			m_observer = observer;
		}

		public void Dispose()
		{
			m_observers.Remove(m_observer);
		}
	}
}
