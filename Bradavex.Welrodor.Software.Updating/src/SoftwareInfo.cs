using Bradavex.Welrodor.Software.Updating.Abstractions;
using System;
using System.Globalization;

namespace Bradavex.Welrodor.Software.Updating
{
	/// <summary>
	/// Objekt obsahující informace o verzi softwaru.
	/// </summary>
	public class SoftwareInfo : ISoftwareInfo
	{
		/// <summary>
		/// All four fields are set once in the constructor and never changed, so an instance can be
		/// shared freely; null name, version or description is stored as given.
		/// </summary>
		private readonly string          m_name;
		private readonly ISoftwareVersion m_version;
		private readonly DateTime        m_releaseDate;
		private readonly string          m_description;

		/// <summary>
		/// Vrací instanci objektu s informacemi o verzi softwaru.
		/// </summary>
		/// <param name="name">název</param>
		/// <param name="version">verze</param>
		/// <param name="releaseDate">datum vydání verze</param>
		/// <param name="description">popis</param>
		public SoftwareInfo(string name, ISoftwareVersion version, DateTime releaseDate, string description)
		{
			m_name        = name;
			m_version     = version;
			m_releaseDate = releaseDate;
			m_description = description;
		}

		/// <summary>
		/// Vrací název.
		/// </summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// Vrací verzi.
		/// </summary>
		public ISoftwareVersion Version
		{
			get { return m_version; }
		}

		/// <summary>
		/// Vrací popis
		/// </summary>
		public string Description
		{
			get { return m_description; }
		}

		/// <summary>
		/// Vrací datum vydání verze.
		/// </summary>
		public DateTime ReleaseDate
		{
			get { return m_releaseDate; }
		}

		/// <summary>
		/// Vytvoří textovou reprezentaci neměnného objektu.
		/// </summary>
		/// <returns>
		/// Textová reprezentace.
		/// </returns>
		public override string ToString()
		{
			// The release date is converted with ToLocalTime, so a value whose Kind is Unspecified
			// is treated as UTC and shifted; the text also follows the current culture, so it is
			// for display, not for parsing back.
			return String.Format("{0} version {1} released on {2}", m_name, m_version, m_releaseDate.ToLocalTime().ToString(CultureInfo.CurrentCulture));
		}
	}
}
