using System;

namespace Bradavex.Welrodor.Software.Updating.Abstractions
{
	/// <summary>
	/// Informace o vydané verzi softwaru.
	/// </summary>
	public interface ISoftwareInfo
	{
		string Name { get; }
		ISoftwareVersion Version { get; }
		DateTime ReleaseDate { get; }
		string Description { get; }
	}
}
