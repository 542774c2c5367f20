/*
 * Holds the letter part of an aperture label, one uppercase letter optionally followed by
 * lowercase letters, and steps it forward. Pismeno keeps the lowercased first letter and
 * PocetPismen the length. The ++ operator advances them through the alphabet, skipping j, u and w,
 * and adds a letter after z. Equality and hashing use only Oznaceni.
 */
using System;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public class PismenaApertury : IEquatable<PismenaApertury>
    {
        char Pismeno { get; set; }

        int PocetPismen { get; set; }

        public string Oznaceni { get; set; }

        public PismenaApertury()
        {
        }

        /// <summary>
        /// Only a valid label is stored. With an invalid one, Oznaceni stays null and reading its
        /// length throws NullReferenceException; Parsuj checks first and returns null instead.
        /// </summary>
        public PismenaApertury(string oznaceni)
        {
            if (JeValidni(oznaceni))
            {
                Oznaceni = oznaceni;
            }

            PocetPismen = Oznaceni.Length;
            Pismeno = char.ToLower(Oznaceni[0]);
        }

        public static PismenaApertury Parsuj(string oznaceni)
        {
            PismenaApertury pismenaApertury = null;
            if (JeValidni(oznaceni))
            {
                pismenaApertury = new PismenaApertury(oznaceni);
            }

            return pismenaApertury;
        }

        public static bool JeValidni(string oznaceni)
        {
            return OznaceniOblasti.PismenaApertury.IsMatch(oznaceni);
        }

        #region IEquatable<PismenaApertury>

        public bool Equals(PismenaApertury other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return object.Equals(Oznaceni, other.Oznaceni);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return Equals(obj as PismenaApertury);
        }

        public override int GetHashCode()
        {
            return Oznaceni == null ? 0 : Oznaceni.GetHashCode();
        }

        #endregion

        public override string ToString()
        {
            return Oznaceni;
        }

        /// <summary>
        /// Changes the operand in place and returns the same instance, so callers that need the old
        /// letters step a copy. i, t and v move by two to skip j, u and w: "I" gives "K" and "Tt"
        /// gives "Vv".
        /// </summary>
        public static PismenaApertury operator ++(PismenaApertury pismenaApertury)
        {
            int inkrement = 1;
            if (pismenaApertury.Pismeno == 'i')
            {
                inkrement = 2;
            }

            if (pismenaApertury.Pismeno == 't')
            {
                inkrement = 2;
            }

            if (pismenaApertury.Pismeno == 'v')
            {
                inkrement = 2;
            }

            if (pismenaApertury.PocetPismen == 1)
            {
                if (pismenaApertury.Pismeno == 'z')
                {
                    // A single Z rolls over to two letters, "Aa".
                    pismenaApertury.Oznaceni = "Aa";
                    pismenaApertury.PocetPismen = pismenaApertury.Oznaceni.Length;
                    pismenaApertury.Pismeno = char.ToLower(pismenaApertury.Oznaceni[0]);
                }
                else
                {
                    pismenaApertury.Pismeno = (char)(pismenaApertury.Pismeno + inkrement);
                    pismenaApertury.Oznaceni = char.ToUpper(pismenaApertury.Pismeno).ToString();
                }
            }
            else
            {
                if (pismenaApertury.Pismeno == 'z')
                {
                    // Repeated z's roll over to one more letter: PocetPismen grows, and the loop
                    // below pads "A" with lowercase a's, so "Zz" becomes "Aaa".
                    pismenaApertury.Oznaceni = "A";
                    pismenaApertury.PocetPismen++;
                    pismenaApertury.Pismeno = char.ToLower(pismenaApertury.Oznaceni[0]);
                }
                else
                {
                    pismenaApertury.Pismeno = (char)(pismenaApertury.Pismeno + inkrement);
                    pismenaApertury.Oznaceni = char.ToUpper(pismenaApertury.Pismeno).ToString();
                }

                // Appends PocetPismen-1 lowercase copies of the new letter, so each multi-letter
                // result is a repeated letter; "Bb" steps to "Cc".
                for (int i = 1; i < pismenaApertury.PocetPismen; i++)
                {
                    pismenaApertury.Oznaceni += pismenaApertury.Pismeno;
                }
            }
            return pismenaApertury;
        }

    }
}
