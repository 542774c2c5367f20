using Bradavex.Welrodor.Software.Updating.Abstractions;
using System;

namespace Bradavex.Welrodor.Software.Updating
{
	/// <summary>
	/// Holds the provider and both callbacks for its whole life; every call to Check starts a new
	/// feed request with the same callbacks.
	/// </summary>
	public class SoftwareUpdateChecker : ISoftwareUpdateChecker
	{
		private readonly IUpdaterCheckProvider m_updaterCheckProvider;
		private readonly Action<ISoftwareInfo> m_updateCallback;
		private readonly Action<object> m_errorCallback;

		/// <summary>
		/// Vrací instanci třídy SoftwareUpdateChecker.
		/// </summary>
		/// <param name="updaterCheckProvider">Provider kontroly dostupnosti novější verze. Nesmí být <see langword="null"/>.</param>
		/// <param name="updateCallback">Volaný objekt v případě dostupnosti novější verze. Nesmí být <see langword="null"/>.</param>
		/// <param name="errorCallback">Volaný objekt v případě chyby při komunikaci s WS. Nesmí být <see langword="null"/>.</param>
		public SoftwareUpdateChecker(IUpdaterCheckProvider updaterCheckProvider, Action<ISoftwareInfo> updateCallback, Action<object> errorCallback)
		{
			m_updaterCheckProvider = updaterCheckProvider;
			m_updateCallback       = updateCallback;
			m_errorCallback        = errorCallback;
		}

		/// <see cref="ISoftwareUpdateChecker.Check"/>
		public void Check()
		{
			// The outcome arrives through the callbacks, possibly after Check has returned, so
			// callers must not expect a result when this call ends.
			m_updaterCheckProvider.GetFeed(m_updateCallback, m_errorCallback);
		}
	}
}
