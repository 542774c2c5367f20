/*
 * Models an aperture page label such as A1r or B3 bisv, made of capital letters with optional
 * lowercase repeats, a number, an optional Latin suffix and a leaf side. A label is either parsed
 * from text with OznaceniOblasti.Apertura or assembled from its parts. The book format fixes
 * NasobitelPosloupnosti, the highest number before the letters advance, and every constructor path
 * rejects List and Folio with an exception. Nasledujici and Predchozi step one side at a time on
 * copies of the side, number and letters and return a new instance. Pridat walks several steps and
 * copies each result back into this instance.
 */
using NLog;
using System;
using System.Diagnostics;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    [DebuggerDisplay("Označení = {Oznaceni} ({Cislo}, {Doplneni}, {FormatKnihy})")]
    public class Apertura : Stranka
    {
        /// <summary>
        /// Used only when a List or Folio format is rejected, to log the exception just before it
        /// is thrown.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Label of the first aperture. The parameterless and format-only constructors use it, and
        /// Predchozi returns it when stepping back from the first letter group.
        /// </summary>
        private const string PrvniApertura = "A1r";

        /// <summary>
        /// Nastaví hodnoty pro formát kvart a 1. apertura.
        /// </summary>
        public Apertura() : this(PrvniApertura, FormatKnihy.Kvart) {

        }

        /// <summary>
        /// Nastaví hodnoty pro 1. aperturu.
        /// </summary>
        public Apertura(FormatKnihy formatKnihy) : this(PrvniApertura, formatKnihy)
        {

        }


        /// <summary>
        /// ZjistiNasobek runs before parsing, so an unsupported format throws before the label is
        /// examined. ParsujOznaceni then fills Pismena, Cislo, Doplneni and StranaListu from
        /// Oznaceni, and throws ArgumentException when Oznaceni doesn't match the aperture pattern.
        /// </summary>
        public Apertura(string oznaceni, FormatKnihy formatKnihy) : base(oznaceni)
        {
            m_formatKnihy = formatKnihy;
            NasobitelPosloupnosti = ZjistiNasobek(formatKnihy);
            ParsujOznaceni();
        }

        /// <summary>
        /// The chained constructor still derives the multiplier from the format, so List and Folio
        /// throw here too. Only afterwards is the derived multiplier replaced by the given one.
        /// </summary>
        public Apertura(string oznaceni, FormatKnihy formatKnihy, byte nasobitelPosloupnosti)
            : this(oznaceni, formatKnihy)
        {
            NasobitelPosloupnosti = nasobitelPosloupnosti;
        }

        public Apertura(PismenaApertury pismenaApertury, CeleCislo cislo, StranaListu stranaListu, FormatKnihy formatKnihy) : this(pismenaApertury, cislo, stranaListu, null, formatKnihy)
        { }

        /// <summary>
        /// As with the string variant, the format is still validated by the chained constructor
        /// before the given multiplier replaces the derived one.
        /// </summary>
        public Apertura(PismenaApertury pismenaApertury, CeleCislo cislo, StranaListu stranaListu, string doplneni, FormatKnihy formatKnihy, byte nasobitelPosloupnosti) 
            : this(pismenaApertury, cislo, stranaListu, doplneni, formatKnihy)
        {
            NasobitelPosloupnosti = nasobitelPosloupnosti;
        }


        /// <summary>
        /// Stores the parts as given with no parsing, so they are not checked against the aperture
        /// pattern; only the format is validated, through ZjistiNasobek.
        /// </summary>
        public Apertura(PismenaApertury pismenaApertury, CeleCislo cislo, StranaListu stranaListu, string doplneni, FormatKnihy formatKnihy)
        {
            Cislo = cislo;
            Pismena = pismenaApertury;
            Doplneni = doplneni;
            this.StranaListu = stranaListu;

            m_formatKnihy = formatKnihy;
            NasobitelPosloupnosti = ZjistiNasobek(formatKnihy);

            // Letters and number, then the suffix after a space, then the side, as
            // OznaceniOblasti.Apertura reads it: "B", 3 and "v" give "B3v", with "bis" "B3 bisv".
            Oznaceni = string.IsNullOrEmpty(Doplneni) ? $"{Pismena}{Cislo}{this.StranaListu}" : $"{Pismena}{Cislo} {Doplneni}{this.StranaListu}";
        }

        /// <summary>
        /// Maps the format to the highest aperture number within one letter group: Kvart 4, Osmerka
        /// 8, Dvanacterka 12, Sestnacterka 16, Ctyriadvacitka 24. List and Folio are logged and
        /// rejected with an ArgumentOutOfRangeException whose message names Pagina or Folio. Any
        /// other value throws without logging.
        /// </summary>
        private static byte ZjistiNasobek(FormatKnihy formatKnihy)
        {
            byte nasobek;

            switch (formatKnihy)
            {
                case FormatKnihy.List:
                    var exList = new ArgumentOutOfRangeException(nameof(formatKnihy), "List není podporovaný formát u apertury. Využijte třídu Pagina.");
                    Logger.Error(exList, "List není podporovaný formát u apertury. Využijte třídu Pagina.");
                    throw exList;
                case FormatKnihy.Folio:
                    var exFolio = new ArgumentOutOfRangeException(nameof(formatKnihy), "Folio není podporovaný formát u apertury. Využijte třídu Folio.");
                    Logger.Error(exFolio, "Folio není podporovaný formát u apertury. Využijte třídu Folio.");
                    throw exFolio;
                case FormatKnihy.Kvart:
                    nasobek = 4;
                    break;
                case FormatKnihy.Osmerka:
                    nasobek = 8;
                    break;
                case FormatKnihy.Dvanacterka:
                    nasobek = 12;
                    break;
                case FormatKnihy.Sestnacterka:
                    nasobek = 16;
                    break;
                case FormatKnihy.Ctyriadvacitka:
                    nasobek = 24;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(formatKnihy));
            }

            return nasobek;
        }

        /// <summary>
        /// Reads the named groups of the aperture match. Because the pattern ignores pattern
        /// whitespace, the letter part is the uppercase group joined with the lowercase group. For
        /// example, "Bb12 bisv" gives letters "Bb", number 12, suffix "bis" and side "v".
        /// </summary>
        private void ParsujOznaceni()
        {
            if (OznaceniOblasti.Apertura.IsMatch(Oznaceni))
            {
                var shody = OznaceniOblasti.Apertura.Matches(Oznaceni);
                if (shody.Count > 1)
                {
                    throw new ArgumentException();
                }
                var skupiny = shody[0].Groups;
                
                Pismena = new PismenaApertury($"{skupiny[OznaceniOblasti.Pismeno].Value}{skupiny[OznaceniOblasti.Pismena].Value}");
                Cislo = new CeleCislo(skupiny[OznaceniOblasti.Cislo].Value);
                // Doplneni is assigned only when the suffix group captured something, so a label
                // without a suffix leaves whatever value Doplneni already had.
                if (!string.IsNullOrEmpty(skupiny[OznaceniOblasti.Doplneni].Value))
                {
                    Doplneni = skupiny[OznaceniOblasti.Doplneni].Value;
                }
                StranaListu = new StranaListu(skupiny[OznaceniOblasti.Strana].Value);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        public PismenaApertury Pismena { get; set;  }
        
        /// <summary>Strana listu, na které se apertura nachází</summary>
        public StranaListu StranaListu { get; set; }

        /// <summary>Zjišťuje, zda je daný řetězec parsovaný na instanci apertury</summary>
        public static bool JeValidni(string strOznaceni)
        {
            // Checks the text pattern only. A matching label can still make a constructor throw if
            // the format passed with it is List or Folio.
            return OznaceniOblasti.Apertura.IsMatch(strOznaceni);
        }

        /// <summary>
        /// Returns a new label for the next side; the side, number and letters are copies, so this
        /// instance stays as it is.
        /// </summary>
        public override Stranka Nasledujici()
        {
            var stranaListu = new StranaListu(this.StranaListu.Oznaceni);
            stranaListu++;
            // The ++ operators of CeleCislo and PismenaApertury change their operand in place,
            // which is why the number and letters are copied before stepping.
            var cisloApertury = new CeleCislo(Cislo.Hodnota, Cislo.JeRadove, Cislo.FormatCisla);
            // The number moves only when the new side is the first of its leaf (v to r).
            if (stranaListu.JePrvni)
            {
                cisloApertury++;
            }

            var pismenaApertury = new PismenaApertury(Pismena.Oznaceni);
            // Worked example for Kvart (multiplier 4): from A4v the side steps to the first side
            // and the number becomes 5. That is above 4, so the number restarts at 1 and the
            // letters advance, giving B1r.
            if (cisloApertury > NasobitelPosloupnosti)
            {
                cisloApertury.Hodnota = 1;
                pismenaApertury++;
            }

            // Built from parts, so Oznaceni is reassembled. The multiplier is passed on explicitly
            // so that a custom one survives the step.
            return new Apertura(pismenaApertury, cisloApertury, stranaListu, Doplneni, FormatKnihy, NasobitelPosloupnosti);
        }

        /// <summary>
        /// Mirror of Nasledujici: the number drops when the side reached is the last of its leaf,
        /// and below 1 it moves to the last number of the previous letters. Before the first
        /// letters the first aperture is returned.
        /// </summary>
        public override Stranka Predchozi()
        {
            var stranaListu = new StranaListu(this.StranaListu.Oznaceni);
            stranaListu--;
            var cisloApertury = new CeleCislo(Cislo.Hodnota, Cislo.JeRadove, Cislo.FormatCisla);
            if (stranaListu.JePosledni)
            {
                cisloApertury--;
            }

            var pismenaApertury = new PismenaApertury(Pismena.Oznaceni);
            // For Kvart, from B1r the side steps back to the last side and the number drops to 0.
            // The letters then become A through DejPredchoziPismena and the number becomes 4,
            // giving A4v.
            if (cisloApertury < 1)
            {
                var predchoziPismena = DejPredchoziPismena(pismenaApertury.Oznaceni);
                if (predchoziPismena == null)
                    return new Apertura(PrvniApertura, FormatKnihy, NasobitelPosloupnosti);
                cisloApertury.Hodnota = NasobitelPosloupnosti;
                pismenaApertury = new PismenaApertury(predchoziPismena);
            }

            return new Apertura(pismenaApertury, cisloApertury, stranaListu, Doplneni, FormatKnihy, NasobitelPosloupnosti);
        }

        /// <summary>
        /// Opak PismenaApertury.operator ++: vynechává j, u a w, "Aa" dává "Z" a "Aaa" dává "Zz".
        /// Před "A" žádná písmena nejsou (null).
        /// </summary>
        private static string DejPredchoziPismena(string pismena)
        {
            // Worked examples: "K" steps to 'j', which is skipped, giving "I"; "Bb" gives "Aa".
            // The input must be non-empty, since the first character is read unconditionally.
            var pocet = pismena.Length;
            var pismeno = char.ToLower(pismena[0]);
            if (pismeno == 'a')
            {
                if (pocet == 1)
                    return null;
                pismeno = 'z';
                pocet--;
            }
            else
            {
                pismeno--;
                if (pismeno == 'j' || pismeno == 'u' || pismeno == 'w')
                    pismeno--;
            }

            // Rebuilds the label as one uppercase letter followed by pocet-1 lowercase copies, the
            // same shape that PismenaApertury.operator ++ produces.
            return char.ToUpper(pismeno) + new string(pismeno, pocet - 1);
        }

        /// <summary>
        /// Each step replaces this instance's parts with the neighbour's, so the next Nasledujici
        /// or Predchozi call starts from the new position. A positive count moves forward, a
        /// negative one moves back, and zero changes nothing.
        /// </summary>
        protected override void Pridat(int pocetJednotek)
        {
            Stranka apertura;
            if (pocetJednotek > 0)
            {
                for (var i = 0; i < pocetJednotek; i++)
                {
                    apertura = Nasledujici();
                    PrevzitHodnotyInstance(apertura);
                }
            }
            else
            {
                for (var i = pocetJednotek; i < 0; i++)
                {
                    apertura = Predchozi();
                    PrevzitHodnotyInstance(apertura);
                }
            }
        }

        /// <summary>
        /// The casts hold because Nasledujici and Predchozi in this class return Apertura.
        /// FormatKnihy is not copied; it is readonly and stepping never changes it.
        /// </summary>
        private void PrevzitHodnotyInstance(Stranka apertura)
        {
            Pismena = ((Apertura)apertura).Pismena;
            Cislo = apertura.Cislo;
            Doplneni = apertura.Doplneni;
            NasobitelPosloupnosti = apertura.NasobitelPosloupnosti;
            StranaListu = ((Apertura)apertura).StranaListu;
            Oznaceni = apertura.Oznaceni;
        }

        private readonly FormatKnihy m_formatKnihy;
        public override FormatKnihy FormatKnihy => m_formatKnihy;

        /// <summary>
        /// StranaListu and NasobitelPosloupnosti are not compared on their own. The side still
        /// counts because it is part of Oznaceni.
        /// </summary>
        public override bool Equals(Stranka other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is Apertura)
            {
                var apertura = other as Apertura;
                return object.Equals(Cislo, apertura.Cislo) &&
                       object.Equals(Doplneni, apertura.Doplneni) &&
                       object.Equals(FormatKnihy, apertura.FormatKnihy) &&
                       object.Equals(Oznaceni, apertura.Oznaceni) &&
                       object.Equals(Pismena, apertura.Pismena);
            }

            return false;
        }

        public override string ToString()
        {
            return Oznaceni;
        }
    }
}
