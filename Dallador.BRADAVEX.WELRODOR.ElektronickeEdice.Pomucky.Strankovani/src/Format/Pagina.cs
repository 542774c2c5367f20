/*
 * Represents a paginated page: a number in some FormatCisla, an optional Doplneni and a sequence
 * multiplier. Parsing tries CeleCislo.TryParse first and then the Paginace pattern. Navigation
 * builds a fresh Pagina one number away that keeps the multiplier and number format. The ++ and --
 * operators instead change the operand itself and rebuild its label. Equality also compares the
 * multiplier, and any Pagina-derived page such as List can match.
 */
using System;
using System.Collections.Generic;
using NLog;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format
{
    /// <summary>
    /// Reprezentuje stránku strankované knihy ve formátu pagina
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Označení = {Oznaceni} ({Cislo}, {Doplneni}, {FormatKnihy})")]
    public class Pagina : Stranka, IStranka<Stranka>
    {
        /// <summary>
        /// Page 1 in Arabic numbers with multiplier 1.
        /// </summary>
        public Pagina() : this(1)
        {
        }

        /// <summary>
        /// The label is Cislo's own text, so it always matches the number here.
        /// </summary>
        public Pagina(int cislo, FormatCisla formatCisla)
        {
            Cislo = new CeleCislo(cislo, formatCisla);
            Oznaceni = Cislo.ToString();
            NasobitelPosloupnosti = 1;
        }

        public Pagina(int intCislo)
            : this(intCislo, FormatCisla.Arabske)
        {
        }

        /// <summary>
        /// Oznaceni keeps the given text. If neither parse route matches, Cislo and Doplneni stay
        /// unset and only the label holds the input.
        /// </summary>
        public Pagina(string strOznaceni) : base(strOznaceni)
        {
            ParsujOznaceni(strOznaceni);
            NasobitelPosloupnosti = 1;
        }

        public Pagina(int cislo, byte nasobitelPosloupnosti, FormatCisla formatCisla)
            : this(cislo, formatCisla)
        {
            NasobitelPosloupnosti = nasobitelPosloupnosti;
        }

        private void ParsujOznaceni(string strOznaceni)
        {
            // A plain number wins, and Doplneni is left untouched in that case.
            if (CeleCislo.TryParse(strOznaceni, out var c))
            {
                Cislo = c;
                return;
            }

            if (!Strankovani.OznaceniOblasti.Paginace.IsMatch(strOznaceni)) return;
            var mc = Strankovani.OznaceniOblasti.Paginace.Matches(strOznaceni);
            // Two or more Paginace matches in one text are rejected with an ArgumentException that
            // has no message.
            if (mc.Count > 1)
                throw new ArgumentException();
            var gc = mc[0].Groups;
            Cislo = new CeleCislo(gc[Strankovani.OznaceniOblasti.Cislo].Value);
            // An unmatched group yields an empty string, so Doplneni can be empty here while
            // numeric constructors leave it null, and Equals treats these as different.
            Doplneni = gc[Strankovani.OznaceniOblasti.Doplneni].Value;
        }

        /// <summary>
        /// Vrací v případě, že <paramref name="strOznaceni"/> odpovídá rozpoznávanému formátu paginace nebo římským číslicím true, jinak false
        /// </summary>
        /// <param name="strOznaceni"></param>
        /// <returns></returns>
        public static bool JeValidni(string strOznaceni)
        {
            // Roman numerals are accepted by a separate pattern. ParsujOznaceni handles them only
            // through CeleCislo.TryParse.
            var b = Strankovani.OznaceniOblasti.Paginace.IsMatch(strOznaceni);
            if (b)
                return b;
            b = Strankovani.OznaceniOblasti.RimskeCislice.IsMatch(strOznaceni);
            return b;
        }

        public override Stranka Nasledujici()
        {
            // Example: page 12 with Doplneni becomes page 13 without it, because the new label is
            // rebuilt from the number alone.
            return new Pagina((int) Cislo + 1, NasobitelPosloupnosti, Cislo.FormatCisla);
        }

        public override Stranka Predchozi()
        {
            // Has no lower bound of its own, so stepping back from page 1 depends on what
            // CeleCislo accepts.
            return new Pagina((int) Cislo - 1, NasobitelPosloupnosti, Cislo.FormatCisla);
        }

        protected override void Pridat(int pocetJednotek)
        {
            // Same stepping pattern as Folio: the sign gives the direction and zero does nothing.
            // Each step copies the new page's values into this instance.
            var dopredu = pocetJednotek > 0;
            for (var i = 0; i < Math.Abs(pocetJednotek); i++)
            {
                Stranka pagina;
                if (dopredu)
                    pagina = Nasledujici();
                else
                    pagina = Predchozi();
                PrevzitHodnotyInstance(pagina);
            }
        }

        private void PrevzitHodnotyInstance(Stranka pagina)
        {
            Cislo = pagina.Cislo;
            Doplneni = pagina.Doplneni;
            NasobitelPosloupnosti = pagina.NasobitelPosloupnosti;
            Oznaceni = pagina.Oznaceni;
        }

        public override FormatKnihy FormatKnihy => FormatKnihy.List;

        public override bool Equals(Stranka other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            if (other is Pagina)
            {
                var p = other as Pagina;
                // The multiplier is checked last and only after the four shared fields match.
                if (
                    Equals(Cislo, p.Cislo) &&
                    Equals(Doplneni, p.Doplneni) &&
                    Equals(FormatKnihy, p.FormatKnihy) &&
                    Equals(Oznaceni, p.Oznaceni)
                )
                    return NasobitelPosloupnosti.Equals(p.NasobitelPosloupnosti);
            }

            return false;
        }

        public static Pagina operator --(Pagina pagina)
        {
            // Changes the operand itself, so every reference to this Pagina sees the new number.
            // The temporary Pagina only regenerates the label, and Doplneni is kept.
            pagina.Cislo--;
            var p = new Pagina(pagina.Cislo.Hodnota, pagina.NasobitelPosloupnosti, pagina.Cislo.FormatCisla);
            pagina.Oznaceni = p.Oznaceni;
            return pagina;
        }

        public static Pagina operator ++(Pagina pagina)
        {
            pagina.Cislo++;
            var p = new Pagina(pagina.Cislo.Hodnota, pagina.NasobitelPosloupnosti, pagina.Cislo.FormatCisla);
            pagina.Oznaceni = p.Oznaceni;
            return pagina;
        }

        public override string ToString()
        {
            return Oznaceni;
        }
    }
}
