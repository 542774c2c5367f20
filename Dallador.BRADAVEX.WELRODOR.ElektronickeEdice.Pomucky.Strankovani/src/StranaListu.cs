/*
 * Holds the side of a leaf as one label of a two-label scheme: Rv uses r and v, Ab uses a and b. A
 * static table built once defines which label is first and which is second in each scheme. Setting
 * the label, including through the constructor, looks it up in that table and records the scheme;
 * any other value throws ArgumentOutOfRangeException. Both ++ and -- toggle to the scheme's other
 * label in place. Equality compares label and scheme, and the hash uses the label.
 */
using System;
using System.Collections.Generic;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public class StranaListu : IEquatable<StranaListu>
    {
        #region list

        #region sides

        private string oznaceni;
        /// <summary>
        /// In each list, index 0 is the first side and index 1 the second; JePrvni and ++ rely on
        /// this order.
        /// </summary>
        private static readonly Dictionary<ZpusobOznaceniStranListu, List<string>> mstsgdcOznaceniStranListu;

        static StranaListu()
        {
            mstsgdcOznaceniStranListu = new Dictionary<ZpusobOznaceniStranListu, List<string>>();
            mstsgdcOznaceniStranListu.Add(ZpusobOznaceniStranListu.Rv, new List<string> {"r", "v"});
            mstsgdcOznaceniStranListu.Add(ZpusobOznaceniStranListu.Ab, new List<string> {"a", "b"});
        }

        /// <summary>
        /// Defaults to "r" in the Rv scheme.
        /// </summary>
        public StranaListu()
            : this(mstsgdcOznaceniStranListu[ZpusobOznaceniStranListu.Rv][0])
        {
        }

        public StranaListu(string oznaceni)
        {
            ParsujOznaceni(oznaceni);
        }

        private void ParsujOznaceni(string oznaceniListu)
        {
            // Labels differ between schemes, so at most one scheme matches. A null label is
            // contained in neither list and throws.
            foreach (var kvp in mstsgdcOznaceniStranListu)
            {
                if (kvp.Value.Contains(oznaceniListu))
                {
                    oznaceni = oznaceniListu;
                    ZpusobOznaceni = kvp.Key;
                    return;
                }
            }

            throw new ArgumentOutOfRangeException("oznaceniListu",
                "Označení strany listu neobsahuje ani jednu z rozpoznávaných hodnot (r, v, a, b).");
        }

        public string Oznaceni
        {
            get => oznaceni;
            // Re-parses, so assigning "a" to an Rv side also switches ZpusobOznaceni to Ab.
            set => ParsujOznaceni(value);
        }

        /// <summary>
        /// Settable separately from Oznaceni; JePrvni and ++ read the label list of whichever
        /// scheme it holds.
        /// </summary>
        public ZpusobOznaceniStranListu ZpusobOznaceni { get; set; }

        public bool JePrvni => Oznaceni == mstsgdcOznaceniStranListu[ZpusobOznaceni][0];

        /// <summary>
        /// With two labels per scheme, not first means second.
        /// </summary>
        public bool JePosledni => !JePrvni;

        public static StranaListu operator ++(StranaListu stranaListu)
        {
            // Example: v becomes r and r becomes v. The object is changed, so the old and new
            // values of x++ are the same instance.
            if (stranaListu.Oznaceni == mstsgdcOznaceniStranListu[stranaListu.ZpusobOznaceni][0])
                stranaListu.Oznaceni = mstsgdcOznaceniStranListu[stranaListu.ZpusobOznaceni][1];
            else
                stranaListu.Oznaceni = mstsgdcOznaceniStranListu[stranaListu.ZpusobOznaceni][0];
            return stranaListu;
        }

        public static StranaListu operator --(StranaListu stranaListu)
        {
            // For a two-label cycle a step back equals a step forward.
            return ++stranaListu;
        }

        public static implicit operator string(StranaListu stranaListu)
        {
            // A null side converts to an empty string rather than throwing.
            if (stranaListu == null)
                return string.Empty;
            return stranaListu.ToString();
        }

        public override string ToString()
        {
            return Oznaceni;
        }

        #endregion

        #endregion

        #region IEquatable<StranaListu> Members

        public bool Equals(StranaListu other)
        {
            return other != null && Oznaceni == other.Oznaceni && ZpusobOznaceni == other.ZpusobOznaceni;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StranaListu);
        }

        public override int GetHashCode()
        {
            // Oznaceni is never null after construction because parsing throws first. Equal sides
            // share a label, so hashes agree.
            return Oznaceni.GetHashCode();
        }

        #endregion
    }
}
