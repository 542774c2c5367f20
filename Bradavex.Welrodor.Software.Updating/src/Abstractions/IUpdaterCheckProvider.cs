using System;

namespace Bradavex.Welrodor.Software.Updating.Abstractions
{
	/// <summary>
	/// Zjišťuje informace o aktuální verzi softwaru a předává je jednomu ze dvou callbacků.
	/// </summary>
	public interface IUpdaterCheckProvider
	{
		void GetFeed(Action<ISoftwareInfo> updateCallback, Action<object> errorCallback);
	}
}
