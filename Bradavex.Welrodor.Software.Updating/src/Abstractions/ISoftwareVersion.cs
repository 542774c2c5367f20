using System;

namespace Bradavex.Welrodor.Software.Updating.Abstractions
{
	/// <summary>
	/// Verze softwaru ze čtyř čísel, porovnatelná s jinou verzí.
	/// </summary>
	public interface ISoftwareVersion : IComparable<ISoftwareVersion>
	{
		int Major { get; }
		int Minor { get; }
		int Build { get; }
		int Builder { get; }
	}
}
