namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    /// <summary>
    /// A page with an optional column.
    /// </summary>
    public class Oblast<T> : IListovani<Oblast<T>> where T : class, IStranka<T>
    {
        public Oblast() { }

        public Oblast(T stranka, Sloupec sloupec)
        {
            Stranka = stranka;
            Sloupec = sloupec;
        }

        public Oblast(T stranka)
            : this(stranka, null)
        {
            Stranka = stranka;
        }

        private T stranka = null;

        /// <summary>Strana (apertura, pagina, odd či even)</summary>
        public T Stranka
        {
            get { return stranka; }
            // Both setters recompute Oznaceni by joining the page and column labels, e.g. "A1r"
            // and "a" give "A1ra".
            set
            {
                stranka = value;
                Oznaceni = ToString();
            }
        }

        private Sloupec sloupec = null;

        /// <summary>Sloupec (a, b, 1, 2, &#x3B1; a &#x3B2;)</summary>
        public Sloupec Sloupec
        {
            get
            {
                return sloupec;
            }
            set
            {
                sloupec = value;
                Oznaceni = ToString();
            }
        }

        /// <summary>Označení strany a sloupce</summary>
        public string Oznaceni { get; set; }

        #region IListovani<Oblast>

        public T Nasledujici()
        {
            return Stranka.Nasledujici();
        }

        public T Predchozi()
        {
            return Stranka.Nasledujici();
        }

        public static T operator +(Oblast<T> left, T right)
        {
            return default(T);
        }

        #endregion

        public override string ToString()
        {
            // A missing page or column contributes nothing to the label.
            return string.Format($"{(Stranka == null ? "" : Stranka.Oznaceni)}{(Sloupec == null ? "" : Sloupec.Oznaceni)}");
        }

        /// <summary>
        /// Returns a new area. The page advances when there is no column, or when the stepped
        /// column reports JePrvni. A null page with no column throws NullReferenceException.
        /// </summary>
        public Oblast<T> Vpred()
        {
            var stranka = Stranka;
            var sloupec = Sloupec;
            if (Sloupec != null)
            {
                sloupec = Sloupec.Nasledujici();
                if (sloupec.JePrvni)
                {
                    stranka = stranka.Nasledujici();
                }
            }
            else
            {
                stranka = stranka.Nasledujici();
            }

            return new Oblast<T>(stranka, sloupec);
        }
    }
}
