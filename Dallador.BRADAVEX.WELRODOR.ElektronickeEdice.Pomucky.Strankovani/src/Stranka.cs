/*
 * Abstract base for paged-book pages, holding Oznaceni, Cislo, NasobitelPosloupnosti and Doplneni,
 * while subclasses supply the format, typed equality and Pridat. Static factories choose the
 * concrete type: by format, by which pattern the text matches, or as a default start page. The
 * default Nasledujici and Predchozi clone the page and step the clone through Pridat by one. Folio
 * and Pagina reverse this: they override both methods and build Pridat on them. object.Equals
 * routes to the typed Equals, and the hash comes from Oznaceni alone.
 */
using System;
using System.Collections.Generic;
using Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani.Format;
using NLog;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    /// <summary>
    /// Reprezentuje stránku strankované knihy, tzn. značkování folio, strana a aperutura 
    /// </summary>
    public abstract class Stranka : IEquatable<Stranka>
    {
        /// <summary>
        /// Used only by DejVychoziStranku's error branch.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Vrací výchozí instanci <see cref="Stranka"/> pro požadovaný <see cref="FormatKnihy"/>.
        /// </summary>
        /// <param name="formatKnihy"></param>
        /// <returns></returns>
        public static Stranka DejVychoziStranku(FormatKnihy formatKnihy)
        {
            // Formats Kvart through Ctyriadvacitka start at Apertura "A1r". Dvaatricitka and
            // undefined values reach the default branch, which logs and throws
            // ArgumentOutOfRangeException.
            switch (formatKnihy)
            {
                case FormatKnihy.List:
                    return new List();
                case FormatKnihy.Folio:
                    return new Folio();
                case FormatKnihy.Kvart:
                case FormatKnihy.Osmerka:
                case FormatKnihy.Dvanacterka:
                case FormatKnihy.Sestnacterka:
                case FormatKnihy.Ctyriadvacitka:
                    return new Apertura("A1r", formatKnihy);
                default:
                    ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException(nameof(formatKnihy));
                    Logger.Error(ex, "Neznámý formát knihy.");
                    throw ex;
            }
        }

        /// <summary>
        /// Vrací instanci <see cref="Stranka"/>, získanou parsováním <paramref name="strOznaceni"/>.
        /// </summary>
        /// <param name="strOznaceni"></param>
        /// <returns></returns>
        public static Stranka DejStranku(string strOznaceni)
        {
            // Order decides ties: text matching both Paginace and Foliace becomes a Pagina. Every
            // Apertura-style label is built as Kvart, whatever the real format. Unrecognised text
            // returns null.
            if (Pagina.JeValidni(strOznaceni))
                return DejStranku(strOznaceni, FormatKnihy.List);
            if (Folio.JeValidni(strOznaceni))
                return DejStranku(strOznaceni, FormatKnihy.Folio);
            if (Apertura.JeValidni(strOznaceni))
                return DejStranku(strOznaceni, FormatKnihy.Kvart);
            return null;
        }

        public static Stranka DejStranku(string strOznaceni, FormatKnihy formatKnihy)
        {
            switch (formatKnihy)
            {
                case FormatKnihy.List:
                    // A null label gives each type's default page.
                    return strOznaceni == null ? new Pagina() : new Pagina(strOznaceni);
                case FormatKnihy.Folio:
                    return strOznaceni == null ? new Folio() : new Folio(strOznaceni);
                    case FormatKnihy.Kvart:
                case FormatKnihy.Osmerka:
                case FormatKnihy.Dvanacterka:
                case FormatKnihy.Sestnacterka:
                case FormatKnihy.Ctyriadvacitka:
                  return strOznaceni == null ? new Apertura(formatKnihy) : new Apertura(strOznaceni, formatKnihy);
            }
                // Reached for Dvaatricitka and values outside the enum.
                throw new ArgumentOutOfRangeException(nameof(formatKnihy));
        }


        public abstract FormatKnihy FormatKnihy { get; }

        #region IEquatable<Stranka> Members

        public abstract bool Equals(Stranka other);

        public override bool Equals(object obj)
        {
            return Equals(obj as Stranka);
        }

        public override int GetHashCode()
        {
            // Typed Equals in Folio and Pagina requires equal labels, so equal pages hash alike; a
            // null label hashes to 0.
            return Oznaceni == null ? 0 : Oznaceni.GetHashCode();
        }

        #endregion

        public virtual Stranka Nasledujici()
        {
            // MemberwiseClone is a shallow copy, so reference-typed values are shared with the
            // original; a Pridat that mutated them in place would also change this page.
            var s = MemberwiseClone() as Stranka;
            s?.Pridat();
            return s;
        }

        public virtual Stranka Predchozi()
        {
            var s = MemberwiseClone() as Stranka;
            s?.Odebrat();
            return s;
        }

        /// <summary>
        /// Moves this instance by pocetJednotek steps: positive forward, negative back.
        /// </summary>
        protected abstract void Pridat(int pocetJednotek);

        /// <summary>
        /// Stores the label as given; subclasses parse it afterwards.
        /// </summary>
        protected Stranka(string oznaceni)
        {
            Oznaceni = oznaceni;
        }

        protected Stranka()
        {
        }

        public string Oznaceni { get; set; }

        public CeleCislo Cislo { get; set; }

        public byte NasobitelPosloupnosti { get; set; }

        public string Doplneni { get; set; }

        private void Pridat()
        {
            Pridat(1);
        }

        private void Odebrat()
        {
            Pridat(-1);
        }

        /// <summary>
        /// Odebrat(n) moves n steps back, and a negative n moves forward.
        /// </summary>
        public void Odebrat(int pocetJednotek)
        {
            Pridat(-pocetJednotek);
        }
    }
}
