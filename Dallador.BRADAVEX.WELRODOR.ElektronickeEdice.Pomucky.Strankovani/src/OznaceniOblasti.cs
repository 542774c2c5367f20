/*
 * Holds the regular expressions that recognise the aperture, simple pagination and double
 * foliation label formats, along with Roman numerals and aperture letters, and names their capture
 * groups. Each pattern is compiled, culture-invariant and uses IgnorePatternWhitespace, so literal
 * spaces inside it are layout only while \s still matches whitespace. JeValidni and JeJednoznacne
 * classify a label by how many of the three formats match it and, for apertures, by the size of
 * the number.
 */
using System;
using System.Text.RegularExpressions;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public class OznaceniOblasti
    {
        /// <summary>
        /// Uppercase Roman numerals: any number of M, then hundreds, tens and units, each allowing
        /// subtractive forms such as CD, XC or IV. Lowercase letters don't match.
        /// </summary>
        private const string cstrRimskeCislice = "^M*(D?C{0,3}|C[DM])(L?X{0,3}|X[LC])(V?I{0,3}|I[VX])$";

        /// <summary>Regulární výraz pro práci s římskými číslicemi</summary>
        public static Regex RimskeCislice = new Regex(cstrRimskeCislice, RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

        /// <summary>
        /// Case-sensitive: "a" and "b" give Ab, "r" and "v" give Rv, and anything else throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static ZpusobOznaceniStranListu ParsujOznaceniStrany(string strStrana)
        {
            switch (strStrana)
            {
                case "a":
                case "b":
                    return ZpusobOznaceniStranListu.Ab;
                case "r":
                case "v":
                    return ZpusobOznaceniStranListu.Rv;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>Pojmenované skupiny</summary>
        public const string Doplneni = "doplneni";
        public const string Sloupec = "sloupec";
        public const string Cislo = "cislo";
        public const string Strana = "strana";
        public const string Pismeno = "pismeno";
        public const string Pismena = "pismena";

        #region (?Latinske duplicity)
        private const string cstrLatDuplicity = "bis|ter|quater|quinquies|sexies|septies|octies|undecies|duodecies|terdecies|quaterdecies";
        /// <summary>
        /// The suffix for apertures and paginas is whitespace followed by one of the Latin words,
        /// such as the " bis" in "B3 bisv". The foliation variant also requires whitespace after
        /// the word, as in "12 bis r".
        /// </summary>
        private const string cstrDoplneni = "(?:\\s(?<doplneni>" + cstrLatDuplicity + "))?";
        private const string cstrDoplneniSMezerou = "(?:\\s(?<doplneni>" + cstrLatDuplicity + ")\\s)?";
        #endregion

        private const string cstrStrana = "(?<strana>[abrv])";
        private const string cstrCislo = "(?<cislo>\\d+)";
        private const string cstrSloupec = "(?<sloupec>[ab12αβ])";
        /// <summary>
        /// One uppercase letter followed by any number of lowercase letters, with the spaces
        /// ignored; "A", "Aa" and "Bb" all match.
        /// </summary>
        private const string cstrPismenaApertury = "(?<pismeno>[A-Z]) (?<pismena>[a-z]*) ";

        /// <summary>Regulární výraz pro identifikaci pisma apertury</summary>
        public static readonly Regex PismenaApertury = new Regex($"^{cstrPismenaApertury}$", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

        /// <summary>Regulární výraz pro indentifikaci apertury</summary>
        public static readonly Regex Apertura = new Regex($"^{cstrPismenaApertury}{cstrCislo}{cstrDoplneni}{cstrStrana}$", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

        /// <summary>Regulární výraz pro indentifikaci paginy (jednoduchá foliace/paginace)</summary>
        public static readonly Regex Paginace = new Regex($"^{cstrCislo}{cstrDoplneni}$", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
        /// <summary>Regulární výraz pro indentifikaci folia (dvojitá foliace/paginace)</summary>
        public static readonly Regex Foliace = new Regex($"^{cstrCislo}{cstrDoplneniSMezerou}{cstrStrana}$", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

        public static bool JeValidni(string strOznaceni)
        {
            // Valid means exactly one of the three basic formats matches. For example, "12"
            // matches only pagination, "12r" only foliation and "A1r" only the aperture format.
            return PocetShodZakladnichFormatu(strOznaceni) == 1;
        }

        private static int PocetShodZakladnichFormatu(string strOznaceni)
        {
            var pocetShod = 0;
            if (Paginace.IsMatch(strOznaceni) && Paginace.Matches(strOznaceni).Count == 1)
            {
                pocetShod++;
            }
            if (Apertura.IsMatch(strOznaceni) && Apertura.Matches(strOznaceni).Count == 1)
            {
                pocetShod++;
            }
            if (Foliace.IsMatch(strOznaceni) && Foliace.Matches(strOznaceni).Count == 1)
            {
                pocetShod++;
            }

            return pocetShod;
        }

        private static bool JeAperturaJednoznacna(string strOznaceni)
        {
            if (Apertura.IsMatch(strOznaceni) && Apertura.Matches(strOznaceni).Count == 1)
            {
                // A number too large for int makes int.Parse throw OverflowException.
                if (int.Parse(Apertura.Match(strOznaceni).Groups[Cislo].Value) > 16)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only for an aperture label whose number is above 16, such as "A17r". "A3r" and
        /// labels in the other formats give false.
        /// </summary>
        public static bool JeJednoznacne(string strOznaceni)
        {
            if (PocetShodZakladnichFormatu(strOznaceni) == 0)
            {
                return false;
            }

            if (JeAperturaJednoznacna(strOznaceni))
            {
                return true;
            }

            return false;
        }
    }
}
