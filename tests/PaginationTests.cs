/*
 * Tests Stranka page labels. DejStranku parses a label into a subtype: Folio, Pagina with Arabic
 * or Roman numbers, or a signature format inferred from the label or given explicitly. Nasledujici
 * and Predchozi step one page, and Odebrat moves a page in place by a count. Oblast and Rozsah
 * walk ranges of areas, including columns, and a generic form over a type that implements IStranka
 * of itself.
 */
using System.Linq;
using Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani;
using Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public class PaginationTests
    {
        /// <summary>
        /// Applies Nasledujici, or Predchozi when vpred is false, n times, each step from the last
        /// result, and collects the labels. The starting page is not included.
        /// </summary>
        private static string[] Kroky(Stranka s, int n, bool vpred = true)
        {
            var vysledek = new string[n];
            for (var i = 0; i < n; i++)
                vysledek[i] = (s = vpred ? s.Nasledujici() : s.Predchozi()).Oznaceni;
            return vysledek;
        }

        [Fact]
        public void FolioParsesAndSteps()
        {
            var f = Stranka.DejStranku("12 bis r");
            Assert.IsType<Folio>(f);
            // From "12 bis r", the verso keeps " bis ", and the next leaf 13r drops it.
            Assert.Equal(new[] { "12 bis v", "13r", "13v" }, Kroky(f, 3));
            var t = Stranka.DejStranku("13r");
            Assert.Equal(new[] { "12v", "12r" }, Kroky(t, 2, false));
            // Cislo is the leaf number; the checks cast it to int.
            Assert.Equal(13, (int)t.Cislo);
        }

        [Fact]
        public void PaginaParsesAndSteps()
        {
            var p = Stranka.DejStranku("5");
            Assert.IsType<Pagina>(p);
            Assert.Equal(new[] { "6", "7" }, Kroky(p, 2));
            // Still "4" after the forward steps above, so Nasledujici returns a new page and
            // leaves p unchanged.
            Assert.Equal(new[] { "4" }, Kroky(p, 1, false));
            // Odebrat does change p in place: 5 minus 2 gives "3".
            p.Odebrat(2);
            Assert.Equal("3", p.Oznaceni);
            Assert.Equal("2", Stranka.DejVychoziStranku(FormatKnihy.List).Nasledujici().Oznaceni);
        }

        [Fact]
        public void RomanPaginaParsesAndSteps()
        {
            var p = Stranka.DejStranku("XIX");
            Assert.Equal(19, (int)p.Cislo);
            Assert.Equal(new[] { "XX", "XXI" }, Kroky(p, 2));
            Assert.Equal(new[] { "XVIII" }, Kroky(p, 1, false));
            // CeleCislo turns a Roman numeral back into the same text.
            Assert.Equal("MCMXCIV", new CeleCislo("MCMXCIV").ToString());
        }

        [Fact]
        public void KvartAperturaParsesAndSteps()
        {
            var a = Stranka.DejStranku("A4r");
            // The signature label alone makes the format Kvart: four leaves per gathering, so A4v
            // is followed by B1r.
            Assert.Equal(FormatKnihy.Kvart, a.FormatKnihy);
            Assert.Equal(new[] { "A4v", "B1r", "B1v" }, Kroky(a, 3));
            Assert.Equal("A4v", a.Nasledujici().Oznaceni);
            Assert.Equal(new[] { "A4v", "A4r" }, Kroky(Stranka.DejStranku("B1r"), 2, false));
            Assert.Equal("K1r", Stranka.DejStranku("I4v").Nasledujici().Oznaceni);
            Assert.Equal("I4v", Stranka.DejStranku("K1r").Predchozi().Oznaceni);
            Assert.Equal("C3 bisv", Stranka.DejStranku("C3 bisr").Nasledujici().Oznaceni);
            // Given Dvanacterka explicitly, a gathering runs past four leaves, so A6v steps to
            // A7r.
            Assert.Equal("A7r", Stranka.DejStranku("A6v", FormatKnihy.Dvanacterka).Nasledujici().Oznaceni);
        }

        [Fact]
        public void OsmerkaAperturaStepsByCount()
        {
            var o = new Osmerka();
            Assert.Equal(FormatKnihy.Osmerka, o.FormatKnihy);
            // A negative count moves forward. Fifteen steps from the new Osmerka's start land on
            // A8v, and Odebrat(1) then steps back to A8r.
            o.Odebrat(-15);
            Assert.Equal("A8v", o.Oznaceni);
            o.Odebrat(1);
            Assert.Equal("A8r", o.Oznaceni);
        }

        [Fact]
        public void RangeYieldsAreasFromOneLabelToAnother()
        {
            // Both ends are included: 12v to 14r gives four labels. Take(10) bounds the walk.
            var stranky = new Rozsah(new Oblast("12v"), new Oblast("14r")).Take(10).Select(o => o.Oznaceni);
            Assert.Equal(new[] { "12v", "13r", "13v", "14r" }, stranky);

            var sloupce = new Rozsah(new Oblast(new Folio("1v"), new Sloupec("b")), new Oblast(new Folio("2v"), new Sloupec("a")));
            // Each side has columns a and b, so stepping from 1vb crosses to 2ra, then 2rb, then
            // 2va.
            Assert.Equal(new[] { "1vb", "2ra", "2rb", "2va" }, sloupce.Take(10).Select(o => o.Oznaceni));
            // Vzad steps back one area, across the leaf from 2ra to 1vb.
            Assert.Equal("1vb", new Oblast(new Folio("2r"), new Sloupec("a")).Vzad().Oznaceni);

            var pata = new Oblast<StranaTestu>(new StranaTestu(5));
            Assert.Equal("4", pata.Predchozi().Oznaceni);
            // With a count, Rozsah yields that many pages from the start, the start included.
            Assert.Equal(new[] { "5" }, new Rozsah<StranaTestu>(pata, 1).Select(s => s.Oznaceni));
            Assert.Equal(new[] { "5", "6", "7" }, new Rozsah<StranaTestu>(pata, 3).Select(s => s.Oznaceni));
            var rozsah = new Rozsah<StranaTestu>(pata, new Oblast<StranaTestu>(new StranaTestu(7)));
            Assert.Equal(new[] { "5", "6", "7" }, rozsah.Take(10).Select(s => s.Oznaceni));
        }

        /// <summary>A Pagina that is its own IStranka, as Oblast&lt;T&gt; and Rozsah&lt;T&gt; ask.</summary>
        private sealed class StranaTestu : Pagina, IStranka<StranaTestu>
        {
            public StranaTestu(int cislo) : base(cislo) { }
            /// <summary>
            /// The explicit implementations return StranaTestu, so the generic Oblast and Rozsah
            /// step without casts, adding or subtracting one from Cislo.
            /// </summary>
            StranaTestu IStranka<StranaTestu>.Nasledujici() => new StranaTestu(Cislo + 1);
            StranaTestu IStranka<StranaTestu>.Predchozi() => new StranaTestu(Cislo - 1);
        }
    }
}
