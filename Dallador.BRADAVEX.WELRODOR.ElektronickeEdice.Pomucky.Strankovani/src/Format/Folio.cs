/*
 * Represents a foliated page as a number, an optional Doplneni and a leaf side (StranaListu). A
 * Folio is built either by parsing text against the Foliace pattern or from parts, which compose
 * the label. Stepping toggles the side; when it wraps to the first side the number moves by one
 * and Doplneni is dropped. Pridat repeats Nasledujici or Predchozi and copies each result's values
 * back into this instance. Equality needs the same number, Doplneni, format, exact label and side.
 */
using System;
using NLog;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    /// <summary>
    /// Reprezentuje stránku strankované knihy ve formátu folio
    /// </summary>
    [System.Diagnostics.DebuggerDisplay(
        "Označení = {Oznaceni} ({Cislo}, {Doplneni}, {StranaListu}, {FormatKnihy})")]
    public sealed class Folio : Stranka, IStranka<Stranka>
    {
        /// <summary>
        /// The default page has number 1 on side "r" with no Doplneni.
        /// </summary>
        public Folio() : this(1, "r")
        {
        }

        /// <summary>
        /// The base constructor stores the text as Oznaceni unchanged, so the label keeps the
        /// caller's spelling while the parse fills in the parts.
        /// </summary>
        public Folio(string strOznaceni) : base(strOznaceni)
        {
            ParsujOznaceni(strOznaceni);
        }

        private Folio(int cislo, string stranaListu) : this(cislo, null, stranaListu)
        {
        }

        /// <summary>
        /// The label has no separator when Doplneni is null or empty, and single spaces around
        /// Doplneni otherwise. Any side other than r, v, a or b makes StranaListu throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private Folio(int cislo, string doplneni, string stranaListu)
        {
            Cislo = new CeleCislo(cislo);
            Doplneni = doplneni;
            StranaListu = new StranaListu(stranaListu);
            if (string.IsNullOrEmpty(Doplneni))
                Oznaceni = $"{Cislo}{StranaListu}";
            else
                Oznaceni = $"{Cislo} {Doplneni} {StranaListu}";
        }

        /// <summary>
        /// Rebuilds from cislo.Hodnota and stranaListu.Oznaceni, so the new Folio has its own
        /// StranaListu and later ++ on it does not change the caller's object.
        /// </summary>
        public Folio(CeleCislo cislo, string doplneni, StranaListu stranaListu) : this(cislo.Hodnota, doplneni, stranaListu.Oznaceni)
        {
        }

        /// <summary>
        /// IsMatch rejects text with no foliation. Matches then rejects text holding two or more.
        /// Doplneni is set only when its group is non-empty, so otherwise it stays null, which is
        /// also the value stepping produces.
        /// </summary>
        private void ParsujOznaceni(string strOznaceni)
        {
            if (!Strankovani.OznaceniOblasti.Foliace.IsMatch(strOznaceni))
                throw new ArgumentException("Text neodpovídá žádnému rozpoznávanému způsobu foliace.", "strOznaceni");
            var mc = Strankovani.OznaceniOblasti.Foliace.Matches(strOznaceni);
            if (mc.Count > 1)
                throw new ArgumentException("Text obsahuje více než jednu foliaci", "strOznaceni");
            var gc = mc[0].Groups;
            Cislo = new CeleCislo(gc[Strankovani.OznaceniOblasti.Cislo].Value);
            if (!string.IsNullOrEmpty(gc[Strankovani.OznaceniOblasti.Doplneni].Value)) Doplneni = gc[Strankovani.OznaceniOblasti.Doplneni].Value;
            StranaListu = new StranaListu(gc[Strankovani.OznaceniOblasti.Strana].Value);
        }

        /// <summary>
        /// Vrací v případě, že <paramref name="oznaceni"/> odpovídá rozpoznávanému formátu foliace true, jinak false
        /// </summary>
        /// <param name="oznaceni"></param>
        /// <returns></returns>
        public static bool JeValidni(string oznaceni)
        {
            return Strankovani.OznaceniOblasti.Foliace.IsMatch(oznaceni);
        }

        public override Stranka Nasledujici()
        {
            // The side is copied first because StranaListu's ++ changes its operand in place, and
            // this page must stay unchanged.
            var doplneni = Doplneni;
            var cisloFolia = Cislo.Hodnota;
            var stranaListu = new StranaListu(StranaListu.Oznaceni);
            stranaListu++;
            // Example: 5v toggles to r, which is first, giving number 6 with Doplneni dropped. 5r
            // toggles to v and keeps both number 5 and Doplneni.
            if (stranaListu.JePrvni)
            {
                doplneni = null;
                cisloFolia = (int)Cislo + 1;
            }

            return new Folio(cisloFolia, doplneni, stranaListu);
        }

        public override Stranka Predchozi()
        {
            var doplneni = Doplneni;
            var cisloFolia = (int)Cislo;
            var stranaListu = new StranaListu(StranaListu.Oznaceni);

            // StranaListu's -- is the same toggle as ++. A result on the second side means the
            // step crossed to the previous leaf.
            stranaListu--;
            if (stranaListu.JePosledni)
            {
                doplneni = null;
                cisloFolia = (int)Cislo - 1;
            }

            // Example: 6r becomes 5v, while 1r would become 0v and throws here instead.
            if (cisloFolia < 1)
                throw new IndexOutOfRangeException("Číslování se dostalo do záporných čísel");
            return new Folio(cisloFolia, doplneni, stranaListu);
        }

        public StranaListu StranaListu { get; set; }

        protected override void Pridat(int pocetJednotek)
        {
            // The sign picks the direction and the absolute value the number of steps. Zero leaves
            // the page unchanged. It is reached through Stranka.Odebrat(int), so Odebrat(2) moves
            // back two sides.
            var dopredu = pocetJednotek > 0;
            for (var i = 0; i < Math.Abs(pocetJednotek); i++)
            {
                Folio folio;
                if (dopredu)
                    folio = (Folio)Nasledujici();
                else
                    folio = (Folio)Predchozi();
                PrevzitHodnotyInstance(folio);
            }
        }

        /// <summary>
        /// Takes over the result's StranaListu object, which the new Folio created for itself.
        /// </summary>
        private void PrevzitHodnotyInstance(Folio folio)
        {
            Cislo = folio.Cislo;
            Doplneni = folio.Doplneni;
            NasobitelPosloupnosti = folio.NasobitelPosloupnosti;
            Oznaceni = folio.Oznaceni;
            StranaListu = folio.StranaListu;
        }

        public override FormatKnihy FormatKnihy => FormatKnihy.Folio;

        /// <summary>
        /// Pages of other types never equal a Folio. Labels are compared exactly, so two Folios at
        /// the same position can still differ when one label was parsed from differently spaced
        /// text.
        /// </summary>
        public override bool Equals(Stranka other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            if (other is Folio)
            {
                var f = other as Folio;
                return
                    Equals(Cislo, f.Cislo) &&
                    Equals(Doplneni, f.Doplneni) &&
                    Equals(FormatKnihy, f.FormatKnihy) &&
                    Equals(Oznaceni, f.Oznaceni) &&
                    Equals(StranaListu, f.StranaListu);
            }

            return false;
        }

        public override string ToString()
        {
            return Oznaceni;
        }
    }
}
