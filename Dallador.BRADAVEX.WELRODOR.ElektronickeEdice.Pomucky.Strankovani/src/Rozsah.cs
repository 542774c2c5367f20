using System;
using System.Collections;
using System.Collections.Generic;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    public partial class Rozsah<T> : IEnumerable<T>, IListovani<T> where T:class,IStranka<T>
    {
        private bool pocetStranZadanVKonstruktoru;

        /// <summary>
        /// Builds a range from a start and a page count. The count loop in the enumerator runs only
        /// for ranges made by this constructor.
        /// </summary>
        public Rozsah(Oblast<T> zacatek, int pocetStran)
        {
            Zacatek = zacatek;
            PocetStran = pocetStran;
            pocetStranZadanVKonstruktoru = true;
        }

        public Rozsah(Oblast<T> zacatek, Oblast<T> konec)
        {
            Zacatek = zacatek;
            Konec = konec;
        }

        public Oblast<T> Zacatek { get; set; }
        public Oblast<T> Konec { get; set; }
        public int PocetStran { get; private set; }
        public int PocetSloupcu { get; private set; }
        public int PocetArchu { get; private set; }

        public IEnumerator<T> GetEnumerator()
        {
            var uplnyZacatek = true;
            var uplnyKonec = false;
            // For a count of N, the start page is yielded once and the range then steps forward
            // N-1 times, giving N pages. A count below 1 yields nothing from this loop.
            if (pocetStranZadanVKonstruktoru)
            {
                var oblast = Zacatek;
                for (var i = 0; i < PocetStran; i++)
                {
                    if (uplnyZacatek)
                    {
                        uplnyZacatek = false;
                        yield return oblast.Stranka;
                        continue;
                    }
                    oblast = oblast.Vpred();
                    yield return oblast.Stranka;
                }
            }

            var obZacatek = Zacatek;
            // If either the start or the end is missing, nothing further is yielded.
            if (obZacatek == null || Konec == null) yield break;
            // When the start has the end's label, the range holds that single page.
            if (obZacatek.Oznaceni == Konec.Oznaceni)
            {
                yield return obZacatek.Stranka;
                yield break;
            }

            do
            {
                if (uplnyZacatek)
                {
                    uplnyZacatek = false;
                    yield return obZacatek.Stranka;
                }

                // The result of Vpred goes to the local variable only, so the Zacatek property is
                // not reassigned while enumerating.
                obZacatek = obZacatek.Vpred();
                // The loop ends only when the stepped area has Konec's label, so Konec must be
                // reachable by stepping forward from Zacatek.
                uplnyKonec = Konec.Oznaceni == obZacatek.Oznaceni;
                yield return obZacatek.Stranka;
            } while (!uplnyKonec);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Posune celý rozsah o jednu oblast vpřed a vrací stránku jeho nového začátku.
        /// </summary>
        public T Vpred()
        {
            Zacatek = Zacatek.Vpred();
            Konec = Konec?.Vpred();
            return Zacatek.Stranka;
        }

        /// <summary>
        /// Posune celý rozsah o jednu oblast vzad a vrací stránku jeho nového začátku.
        /// </summary>
        public T Vzad()
        {
            Zacatek = Zacatek.Vzad();
            Konec = Konec?.Vzad();
            return Zacatek.Stranka;
        }
    }

    /// <summary>
    /// Reprezentuje rozsah oblastí textu 
    /// </summary>
    public class Rozsah : IEnumerable<Oblast>
    {
        public Rozsah()
        {
        }

        public Rozsah(Oblast zacatek, Oblast konec)
        {
            Zacatek = zacatek;
            Konec = konec;
        }

        public Oblast Zacatek { get; set; }
        public Oblast Konec { get; set; }
        public int PocetStran { get; private set; }
        public int PocetSloupcu { get; private set; }
        public int PocetArchu { get; private set; }

        /// <summary>
        /// Yields Zacatek and every area reached by stepping forward, up to and including Konec. A
        /// missing start or end yields nothing.
        /// </summary>
        public IEnumerator<Oblast> GetEnumerator()
        {
            var obZacatek = Zacatek;
            var uplnyZacatek = true;
            var uplnyKonec = false;

            if (obZacatek == null || Konec == null)
                yield break;

            if (obZacatek.Equals(Konec))
            {
                yield return obZacatek;
                yield break;
            }

            do
            {
                if (uplnyZacatek)
                {
                    uplnyZacatek = false;
                    yield return obZacatek;
                }

                // The result of Vpred goes to the local variable only, so the Zacatek property is
                // not reassigned while enumerating.
                obZacatek = obZacatek.Vpred();
                // The loop ends only on equality with Konec, so Konec must lie forward of Zacatek.
                uplnyKonec = Konec.Equals(obZacatek);
                yield return obZacatek;
            } while (!uplnyKonec);
        }

        #region Member of IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
