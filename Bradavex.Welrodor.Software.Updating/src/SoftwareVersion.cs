using Bradavex.Welrodor.Software.Updating.Abstractions;
using System;
using System.Linq;
using System.Text;

namespace Bradavex.Welrodor.Software.Updating
{
	/// <summary>
	/// Neměnná reprezentace verze softwaru.
	/// </summary>
	public class SoftwareVersion : ISoftwareVersion, IComparable<ISoftwareVersion>
	{
		private const char VersionSeparator = '.';

		private readonly int m_major;
		private readonly int m_minor;
		private readonly int m_build;
		private readonly int m_builder;

/// <summary>
/// Vrací instanci objektu s informacemi o verzi softwaru.
/// </summary>
/// <param name="major">Číslo hlavní verze.</param>
/// <param name="minor">Číslo vedlejší verze.</param>
/// <param name="build">Číslo sestavení.</param>
/// <param name="builder">Číslo vydání.</param>
public SoftwareVersion(int major, int minor, int build, int builder)
		{
			m_major   = major;
			m_minor   = minor;
			m_build   = build;
			m_builder = builder;
		}

		/// <summary>
		/// Vrací číslo hlavní verze.
		/// </summary>
		public int Major
		{
			get { return m_major; }
		}

		/// <summary>
		/// Vrací číslo vedlejší verze.
		/// </summary>
		public int Minor
		{
			get { return m_minor; }
		}

		/// <summary>
		/// Vrací číslo sestavení.
		/// </summary>
		public int Build
		{
			get { return m_build; }
		}

		/// <summary>
		/// Vrací číslo vydání.
		/// </summary>
		public int Builder
		{
			get { return m_builder;}
		}

		/// <summary>
		/// Porovná aktuální objekt s jiným objektem stejného typu a vrátí celé číslo, které označuje, zda je pozice aktuálního objektu před, na nebo za pozicí druhého objektu v pořadí sortování.
		/// </summary>
		/// <param name="other">Objekt, s kterým se provádí porovnání.</param>
		/// <returns>
		/// Podepsané celé číslo, které udává relativní pozice v pořadí tohoto objektu a stejného parametru <paramref name="other" />.Tato instance je před stejným parametrem <paramref name="other" />, je Méně než nula Nula Hodnota jisté parametru <paramref name="other" />.Tato instance je se stejnou pozicí v pořadí stejného parametru <paramref name="other" />Tato instance je po stejném parametru <paramref name="other" />, je Vetší při hodnota nuly.
		/// </returns>
		public int CompareTo(ISoftwareVersion other)
		{
			// Comparison goes through System.Version parsing of both strings, so a negative part
			// or an other version whose ToString is not four dot-separated numbers throws instead
			// of comparing.
			var ownVersion   = Version.Parse(ToString());
			var otherVersion = Version.Parse(other.ToString());
			return ownVersion.CompareTo(otherVersion);
		}

		/// <summary>
		/// Vytvoří textovou reprezentaci neměnného objektu verze <see cref="SoftwareVersion" />.
		/// </summary>
		/// <returns>
		/// Textová reprezentace verze <see cref="SoftwareVersion" />.
		/// </returns>
		public override string ToString()
		{
			var stringBuilder = new StringBuilder(7);

			stringBuilder.Append(m_major);
			stringBuilder.Append(VersionSeparator);
			stringBuilder.Append(m_minor);
			stringBuilder.Append(VersionSeparator);
			stringBuilder.Append(m_build);
			stringBuilder.Append(VersionSeparator);
			stringBuilder.Append(m_builder);

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Převede řetězec na ekvivalentní <see cref="SoftwareVersion" />.
		/// </summary>
		/// <param name="versionString">Řetězec, obsahující číslo verze na převedení.</param>
		/// <param name="softwareVersion">
		/// Při vrácení volání metody, obsahuje objekt <see cref="SoftwareVersion" />,
		/// který odpovídá číslu obsaženému v <paramref name= "versionString" />, pokud konverze uspěje.
		/// Pokud <paramref name="versionString" /> je <see langword="null" /> nebo <see cref="F:System.String.Empty" />, má neplatný formát nebo obsahuje neplatné číslo,
		/// obsahuje tento parametr verzi 0.0.0.0.
		/// </param>
		/// <returns><see langword="true" /> pokud <paramref name="versionString" /> byl úspěšně konvertován; jinak <see langword="false" />.</returns>
		public static bool TryParse(string versionString, out SoftwareVersion softwareVersion)
		{
			if (string.IsNullOrWhiteSpace(versionString))
			{
				softwareVersion = new SoftwareVersion(0, 0, 0, 0);
				return false;
			}

			var numbers = versionString.Split(VersionSeparator);

			// Exactly four parts are required: "1.2.3" or "1.2.3.4.5" are rejected, matching the
			// four-field ToString format.
			if (numbers.Length != 4)
			{
				softwareVersion = new SoftwareVersion(0, 0, 0, 0);
				return false;
			}

			var parsedNumbers = new int[4];

			for (var i = 0; i < parsedNumbers.Length; i++)
			{
				// int.TryParse uses the current culture and accepts surrounding whitespace and a
				// leading sign, so " 1.-2.3.4" parses while "1.2.x.4" fails.
				if (!int.TryParse(numbers[i], out parsedNumbers[i]))
				{
					softwareVersion = new SoftwareVersion(0, 0, 0, 0);
					return false;
				}
			}

			softwareVersion = new SoftwareVersion(parsedNumbers[0], parsedNumbers[1], parsedNumbers[2], parsedNumbers[3]);
			return true;
		}

		/// <summary>
		/// Určuje, zda je zadaný objekt roven aktuálnímu objektu.
		/// </summary>
		/// <param name="obj">Objekt, který chcete porovnat s aktuálním objektem.</param>
		/// <returns>
		/// <b>true</b> je-li zadaný objekt roven aktuálnímu objektu; jinak <b>false</b>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
				return false;

			// Exact type match is required, so another ISoftwareVersion with the same numbers is
			// never equal to this one.
			if (obj.GetType() != GetType())
				return false;

			var softwareVersion = (SoftwareVersion)obj;
			return (m_major == softwareVersion.Major) &&
			       (m_minor == softwareVersion.Minor) &&
			       (m_build == softwareVersion.Build) &&
			       (m_builder == softwareVersion.Builder);
		}

		/// <summary>
		/// Slouží jako funkce hash.
		/// </summary>
		/// <returns>
		/// Hash kód pro aktuální objekt.
		/// </returns>
		public override int GetHashCode()
		{
			return (m_major.GetHashCode() ^ m_minor.GetHashCode()) ^ (m_build.GetHashCode() ^ m_builder.GetHashCode());
		}
	}
}
