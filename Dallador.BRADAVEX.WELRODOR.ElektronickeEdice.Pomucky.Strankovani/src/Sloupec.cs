/*
 * Represents a column that is either the first or the second of a pair, labelled according to a
 * numbering style. A static table gives each style its two labels. An instance keeps its label,
 * its index (0 or 1) in that table and its style. Parsing finds a label in the table. Moving to
 * the neighbouring column reads the other entry of the same style. Equality, hashing and ordering
 * work on these stored fields.
 */
using System;
using System.Collections.Generic;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public class Sloupec : IEquatable<Sloupec>, IComparable<Sloupec>
    {

        /// <summary>
        /// Maps each style to its labels for index 0 and 1. The private constructor, the first/last
        /// checks and the neighbour lookup all index into this table.
        /// </summary>
        private static readonly Dictionary<ZpusobOznaceniPoradiSloupce, string[]> sgdcOznaceniSloupce;

        static Sloupec()
        {
            sgdcOznaceniSloupce =
                new Dictionary<ZpusobOznaceniPoradiSloupce, string[]>(
                    Enum.GetValues(typeof(ZpusobOznaceniPoradiSloupce)).Length);

            sgdcOznaceniSloupce.Add(ZpusobOznaceniPoradiSloupce.Alfabeta, new[] { "α", "β" });
            sgdcOznaceniSloupce.Add(ZpusobOznaceniPoradiSloupce.Cisla, new[] { "1", "2" });
            sgdcOznaceniSloupce.Add(ZpusobOznaceniPoradiSloupce.Pismena, new[] { "a", "b" });


            sgdcOznaceniSloupce.Add(ZpusobOznaceniPoradiSloupce.Zadne, new[] { "", "" } );
        }

        public Sloupec()
        {
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when no style has the given label. Otherwise it
        /// copies label, index and style from the parsed instance.
        /// </summary>
        public Sloupec(string strOznaceni)
        {
            if (!TryParse(strOznaceni, out Sloupec slSloupec))
            {
                throw new ArgumentOutOfRangeException();
            }
            mstrOznaceni = slSloupec.Oznaceni;
            mintOznaceni = slSloupec.mintOznaceni;
            ZpusobOznaceniPoradi = slSloupec.ZpusobOznaceniPoradi;
        }

        private Sloupec(string strOznaceni, int intOznaceni, ZpusobOznaceniPoradiSloupce opsZpusobOznaceniPoradi)
        {
            // An unknown style throws KeyNotFoundException and an index outside 0..1 throws
            // IndexOutOfRangeException before this check can reject a mismatched label.
            if (sgdcOznaceniSloupce[opsZpusobOznaceniPoradi][intOznaceni] != strOznaceni)
            {
                throw new ArgumentException("Hodnoty předaných parametrů nejsou v souladu.");
            }
            mstrOznaceni = strOznaceni;
            mintOznaceni = intOznaceni;
            ZpusobOznaceniPoradi = opsZpusobOznaceniPoradi;
        }

        private string mstrOznaceni = "";
        /// <summary>
        /// Holds the position within the style's pair. Dalsi and CompareTo use this index, while
        /// JePrvni and JePosledni compare the settable label instead.
        /// </summary>
        private readonly int mintOznaceni;

        public string Oznaceni { get => mstrOznaceni; set => mstrOznaceni = value; }
        public ZpusobOznaceniPoradiSloupce ZpusobOznaceniPoradi { get; set; }


        /// <summary>
        /// Both this method and Nasledujici return the other column of the pair, because a pair has
        /// only two members.
        /// </summary>
        public Sloupec Predchozi()
        {
            return Dalsi();
        }

        public Sloupec Nasledujici()
        {
            return Dalsi();
        }

        public bool JePrvni
        {
            get
            {
                return sgdcOznaceniSloupce[ZpusobOznaceniPoradi][0] == Oznaceni;
            }
        }

        public bool JePosledni
        {
            get
            {
                return sgdcOznaceniSloupce[ZpusobOznaceniPoradi][1] == Oznaceni;
            }
        }


        private Sloupec Dalsi()
        {
            // Maps 0 to 1 and 1 to 0; for example, index 1 gives -1 + 1 = 0.
            var s = (-1 * mintOznaceni) + 1;
            return new Sloupec(
                    sgdcOznaceniSloupce[ZpusobOznaceniPoradi][s], s, 
                    ZpusobOznaceniPoradi
                    );
        }

        public bool TryParse(string strOznaceni, out Sloupec slSloupec)
        {
            slSloupec = null;

            // The break leaves only the inner loop. If a label appears under several styles, the
            // last style enumerated that contains it wins.
            foreach (var pair in sgdcOznaceniSloupce)
            {
                for (var i = 0; i < pair.Value.Length; i++)
                {
                    if (pair.Value[i] == strOznaceni)
                    {
                        slSloupec = new Sloupec(strOznaceni, i, pair.Key);
                        break;
                    }
                }
            }

            return slSloupec != null;
        }

        public bool Equals(Sloupec other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two instances are equal only if label, index and style all match.
            return Equals(other.mstrOznaceni, mstrOznaceni) && other.mintOznaceni == mintOznaceni && Equals(other.ZpusobOznaceniPoradi, ZpusobOznaceniPoradi);
        }

        public int CompareTo(Sloupec other)
        {
            if (other == null)
            {
                return 1;
            }
            // Compares by index alone. For example, "α" and "1" both have index 0 and compare as
            // 0, even though Equals returns false.
            return mintOznaceni.CompareTo(other.mintOznaceni);
        }

        public override string ToString()
        {
            return Oznaceni;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            return ReferenceEquals(this, obj) || obj.GetType() == typeof(Sloupec) && Equals((Sloupec)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same three fields as Equals, so equal instances get equal hashes. The
                // unchecked block lets the multiplications wrap.
                return (((mstrOznaceni.GetHashCode() * 397) ^ mintOznaceni) * 397) ^ ZpusobOznaceniPoradi.GetHashCode();
            }
        }

        public static bool operator ==(Sloupec left, Sloupec right)
        {
            // The static object.Equals handles null operands and then calls the Equals(object)
            // override.
            return Equals(left, right);
        }

        public static bool operator !=(Sloupec left, Sloupec right)
        {
            return !Equals(left, right);
        }
    }
}
