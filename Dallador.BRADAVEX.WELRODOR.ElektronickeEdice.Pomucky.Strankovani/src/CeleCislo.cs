/*
 * Represents an integer written in Arabic or Roman numerals that may be ordinal, marked by a
 * trailing dot. TryParse, which the string constructor uses, turns text into a value, and ToString
 * turns it back into text; ToString also backs Zapis, equality and hashing. The arithmetic
 * operators carry over the format and the ordinal flag of their operands. An implicit conversion
 * to int lets the value take part in plain numeric comparisons, such as those in Apertura.
 */
using System;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public class CeleCislo : IEquatable<CeleCislo>
    {
        private string m_zapis;

        /// <summary>
        /// The getter always formats from Hodnota, FormatCisla and JeRadove through ToString; the
        /// text stored by the setter is not what it returns.
        /// </summary>
        public string Zapis { 
            get
            {
                return this.ToString();
            } 
            set
            {
                m_zapis = value;
            } 
        }

        /// <summary>
        /// Zapis is compared as formatted text, so comparing Slovni or Pravni numbers can throw
        /// NotImplementedException, as ToString does.
        /// </summary>
        public bool Equals(CeleCislo other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return object.Equals(FormatCisla, other.FormatCisla) &&
                   object.Equals(Hodnota, other.Hodnota) &&
                   object.Equals(JeRadove, other.JeRadove) &&
                   object.Equals(Zapis, other.Zapis);
        }
        public override string ToString()
        {
            return ToString(FormatCisla, JeRadove);
        }

        /// <summary>
        /// Example: 12 as an Arabic ordinal gives "12.". Roman text comes from
        /// Konverze.CiselnaHodnotaNaRimske, with the dot added the same way. Slovni, Pravni and any
        /// other format value throw NotImplementedException.
        /// </summary>
        public string ToString(FormatCisla formatCisla, bool jeRadove)
        {
            var strVystup = string.Empty;
            switch (formatCisla)
            {
                case Strankovani.FormatCisla.Arabske:
                    strVystup = Hodnota.ToString();
                    break;
                case Strankovani.FormatCisla.Rimske:
                    strVystup = Konverze.CiselnaHodnotaNaRimske(Hodnota);
                    break;
                case Strankovani.FormatCisla.Slovni:
                case Strankovani.FormatCisla.Pravni:
                    throw new NotImplementedException();
                default:
                    throw new NotImplementedException();
            }

            return strVystup + (jeRadove ? "." : string.Empty);
        }

        /// <summary>Hodnota celého čísla</summary>
        public int Hodnota { get; set; }

        /// <summary>Indikuje, jestli se jedná o číslo radové (true)</summary>
        public bool JeRadove { get; set; }

        /// <summary>Formát zápisu čísla</summary>
        public FormatCisla FormatCisla { get; set; }

        public CeleCislo()
        {
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="hodnota">Hodnota celého čísla</param>
        /// <param name="formatCisla">Formát uvedení; arabské nebo římské číslice</param>
        public CeleCislo(int hodnota, FormatCisla formatCisla)
        {
            Hodnota = hodnota;
            FormatCisla = formatCisla;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <remarks>Výchozí formát je arabské číslice.</remarks>
        /// <param name="hodnota">Hodnota celého čísla</param>
        public CeleCislo(int hodnota)
            : this(hodnota, FormatCisla.Arabske)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <remarks>Výchozí formát je arabské číslice.</remarks>
        /// <param name="hodnota">Hodnota celého čísla</param>
        /// <param name="jeRadove">Zda se jedná o rašové číslo</param>
        public CeleCislo(int hodnota, bool jeRadove)
            : this(hodnota)
        {
            JeRadove = jeRadove;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="hodnota">Hodnota celého čísla</param>
        /// <param name="jeRadove">Zda se jedná o rašové číslo</param>
        /// <param name="formatCisla">Formát uvedení</param>
        public CeleCislo(int hodnota, bool jeRadove, FormatCisla formatCisla)
            : this(hodnota, formatCisla)
        {
            JeRadove = jeRadove;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="zapis">Textový zápis celého čísla.</param>
        public CeleCislo(string zapis)
        {
            // If the text can't be parsed, Hodnota, JeRadove and FormatCisla keep their default
            // values and no exception is thrown.
            Zapis = zapis;
            CeleCislo cislo;
            if (TryParse(zapis, out cislo))
            {
                Hodnota = cislo.Hodnota;
                JeRadove = cislo.JeRadove;
                FormatCisla = cislo.FormatCisla;
            }
        }

        /// <summary>
        /// Steps: null or empty text fails; a trailing dot marks an ordinal and is removed; the
        /// rest is tried as an int, then as uppercase Roman numerals. For example, "12." gives 12,
        /// ordinal, Arabic, while "XIV" is converted by Konverze.RimskeNaCiselnouHodnotu as Roman.
        /// On failure cislo is still a non-null default instance.
        /// </summary>
        public static bool TryParse(string zapis, out CeleCislo cislo)
        {
            if (string.IsNullOrEmpty(zapis))
            {
                cislo = new CeleCislo();
                return false;
            }
            string strCislo = zapis;
            bool jeRadove = false;
            if (zapis[zapis.Length - 1] == '.')
            {
                jeRadove = true;
                strCislo = zapis.Substring(0, strCislo.Length - 1);
            }
            int vystup;
            if (int.TryParse(strCislo, out vystup))
            {
                cislo = new CeleCislo(vystup, jeRadove);
                return true;
            }
            
            if (OznaceniOblasti.RimskeCislice.IsMatch(strCislo))
            {
                vystup = Konverze.RimskeNaCiselnouHodnotu(strCislo);
                
                cislo = new CeleCislo(vystup, jeRadove, FormatCisla.Rimske);
                return true;
            }
            cislo = new CeleCislo();
            return false;
        }

        /// <summary>
        /// Both operands must share FormatCisla and JeRadove, otherwise a FormatException is
        /// thrown. The sum keeps them, so Arabic 3 + 4 gives Arabic 7.
        /// </summary>
        public static CeleCislo operator +(CeleCislo cislo1, CeleCislo cislo2)
        {
            if (cislo1.FormatCisla != cislo2.FormatCisla)
            {
                throw new FormatException("Formáty čísel nejsou identické");
            }
            if (cislo1.JeRadove != cislo2.JeRadove)
            {
                throw new FormatException("Jedno z čísel je řadové, zatímco druhé je základní");
            }

            return new CeleCislo(cislo1.Hodnota + cislo2.Hodnota, cislo1.JeRadove, cislo1.FormatCisla);
        }

        /// <summary>
        /// Changes the operand's Hodnota in place and also returns a new instance with the same
        /// value. After x++ the previous object therefore holds the new value as well, so callers
        /// that must keep the original step a copy.
        /// </summary>
        public static CeleCislo operator ++(CeleCislo cislo)
        {
            var novaHodnota = cislo.Hodnota + 1;
            cislo.Hodnota = novaHodnota;
            return new CeleCislo(novaHodnota, cislo.JeRadove, cislo.FormatCisla);
        }

        /// <summary>
        /// Mirror of ++: decrements the operand in place and returns a new instance. No lower bound
        /// is enforced.
        /// </summary>
        public static CeleCislo operator --(CeleCislo cislo)
        {
            var novaHodnota = cislo.Hodnota - 1;
            cislo.Hodnota = novaHodnota;
            return new CeleCislo(novaHodnota, cislo.JeRadove, cislo.FormatCisla);
        }

        /// <summary>
        /// Lets a CeleCislo be compared with integers directly, as in cisloApertury &gt;
        /// NasobitelPosloupnosti.
        /// </summary>
        public static implicit operator int(CeleCislo cislo)
        {
            return cislo.Hodnota;
        }

        /// <summary>
        /// Only objects of exactly the same runtime type can be equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return Equals(obj as CeleCislo);
        }

        /// <summary>
        /// XORs the same four members that Equals compares; Zapis is formatted anew on each call.
        /// </summary>
        public override int GetHashCode()
        {
            return Zapis.GetHashCode() ^
                   FormatCisla.GetHashCode() ^
                   Hodnota.GetHashCode() ^
                   JeRadove.GetHashCode();
        }
    }
}
