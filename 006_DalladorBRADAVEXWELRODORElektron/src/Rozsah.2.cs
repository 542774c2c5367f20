using System.Collections;
using System.Collections.Generic;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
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
