/*
 * Pairs a page with an optional column and keeps their combined label in Oznaceni. In the generic
 * Oblast<T>, for any page type that can step itself, the setters rebuild that label; the
 * non-generic Oblast, for Stranka, sets it in its constructors and can build its page from a label
 * through Stranka.DejStranku. Both types move one column at a time with Vpred and Vzad and return
 * a new Oblast. They step the page only when there is no column or when the column wraps. The
 * non-generic type also provides value equality and ordering by label.
 */
using System;
using System.Diagnostics;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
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
            set
            {
                stranka = value;
                // Each assignment rebuilds Oznaceni from both parts, so Stranka and Sloupec can be
                // set in either order, and a null part contributes nothing.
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

        /// <summary>
        /// Returns only the neighbouring page; unlike Vpred, the column plays no part.
        /// </summary>
        public T Nasledujici()
        {
            return Stranka.Nasledujici();
        }

        public T Predchozi()
        {
            return Stranka.Predchozi();
        }

        public static T operator +(Oblast<T> left, T right)
        {
            return default(T);
        }

        #endregion

        public override string ToString()
        {
            // Concatenates the page label and the column label, each empty when null; page A1r
            // with column a gives "A1ra".
            return string.Format($"{(Stranka == null ? "" : Stranka.Oznaceni)}{(Sloupec == null ? "" : Sloupec.Oznaceni)}");
        }

        /// <summary>
        /// Stranka must not be null. If the stepped column reports JePrvni, it has wrapped and the
        /// page advances as well. Otherwise the same page object is reused in the new Oblast.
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

        /// <summary>
        /// Mirror of Vpred: the page steps back when there is no column, or when the stepped
        /// column reports JePosledni.
        /// </summary>
        public Oblast<T> Vzad()
        {
            var stranka = Stranka;
            var sloupec = Sloupec;
            if (Sloupec != null)
            {
                sloupec = Sloupec.Predchozi();
                if (sloupec.JePosledni)
                {
                    stranka = stranka.Predchozi();
                }
            }
            else
            {
                stranka = stranka.Predchozi();
            }

            return new Oblast<T>(stranka, sloupec);
        }
    }

    [DebuggerDisplay("Označení = {Oznaceni} ({Stranka}, {Sloupec})")]

    public class 
        
        Oblast : IEquatable<Oblast>, IComparable<Oblast>
    {
        public Stranka Stranka { get; set; }
        public Sloupec Sloupec { get; set; }
        public string Oznaceni { get; set; }

        /// <summary>
        /// The page advances when there is no column, or when the stepped column wraps to the
        /// first one. Stranka must not be null.
        /// </summary>
        public Oblast Vpred()
        {
            // Starts from a page rebuilt from this page's label and format through
            // Stranka.DejStranku, and any stepping is done on that rebuilt page.
            Stranka stNovaStranka = Stranka.DejStranku(this.Stranka.Oznaceni, this.Stranka.FormatKnihy);
            Sloupec slNovySloupec = this.Sloupec;

            if (this.Sloupec != null)
            {
                slNovySloupec = this.Sloupec.Nasledujici();
                if (slNovySloupec.JePrvni)
                    stNovaStranka = stNovaStranka.Nasledujici();
            }
            else
            {
                stNovaStranka = stNovaStranka.Nasledujici();
            }

            return new Oblast(stNovaStranka, slNovySloupec);
        }

        public Oblast()
        {

        }
       

        public Oblast(
			string strOznaceni)
        {
			// Only the page is built from the label; Sloupec stays null.
			this.Stranka = Stranka.DejStranku(strOznaceni);
            NastavitOznaceni();
        }
        
        private void
            NastavitOznaceni()
        {
            Oznaceni = ToString();
        }


        public Oblast(
			string strOznaceni, 
			FormatKnihy fkFormatKnihy)
        {
			// Same as the single-argument constructor, except that the format is passed to
			// Stranka.DejStranku.
			this.Stranka = Stranka.DejStranku(strOznaceni, fkFormatKnihy);
            NastavitOznaceni();
        }

        /// <summary>
        /// The parts are stored as given, and Oznaceni is computed only here. Later assignments to
        /// Stranka or Sloupec do not refresh it.
        /// </summary>
        public Oblast(Stranka stStranka, Sloupec slSloupec)
        {
            this.Stranka = stStranka;
            this.Sloupec = slSloupec;
            NastavitOznaceni();
        }

        /// <summary>
        /// Mirrors Vpred: the page steps back when there is no column, or when the stepped column
        /// wraps to the last one.
        /// </summary>
        public Oblast Vzad()
        {
            // As in Vpred, the page is first rebuilt through Stranka.DejStranku.
            Stranka stNovaStranka = Stranka.DejStranku(this.Stranka.Oznaceni, this.Stranka.FormatKnihy);
            Sloupec slNovySloupec = this.Sloupec;
            if (this.Sloupec != null)
            {
                slNovySloupec = this.Sloupec.Predchozi();
                if (slNovySloupec.JePosledni)
                    stNovaStranka = stNovaStranka.Predchozi();
            }
            else
            {
                stNovaStranka = stNovaStranka.Predchozi();
            }

            return new Oblast(stNovaStranka, slNovySloupec);
        }

        public bool
            TryParse(
                string strOznaceni, Oblast oblOblast)
        {
			oblOblast = null;
			return oblOblast == null;
        }

        public bool
            TryParse(
                string strOznaceni, Oblast oblOblast, ZpusobStrankovani zsZpusobStrankovani)
        {
			oblOblast = null;
			return oblOblast == null;
        }

        /// <summary>
        /// Orders by an ordinal comparison of the labels, so "A10r" sorts before "A2r" because '1'
        /// precedes '2'. Any instance sorts after null.
        /// </summary>
        public int CompareTo(Oblast other)
        {
            if (ReferenceEquals(null, other))
            {
                return 1;
            }
            return string.CompareOrdinal(Oznaceni, other.Oznaceni);
        }

        public override string ToString()
        {
            return string.Format("{0}{1}", (this.Stranka == null) ? "" : this.Stranka.Oznaceni, (this.Sloupec == null) ? "" : this.Sloupec.Oznaceni);
        }

        public bool Equals(Oblast other)
        {
	        if (ReferenceEquals(null, other))
	        {
		        return false;
	        }
	        if (ReferenceEquals(this, other))
	        {
		        return true;
	        }
			// Uses the static object.Equals on each part, so a null part equals only another null
			// and otherwise the part's own Equals decides.
			return Equals(Stranka, other.Stranka) && Equals(other.Sloupec, Sloupec) && Equals(other.Oznaceni, Oznaceni);
		}

		public override bool Equals(object obj)
		{
	        if (ReferenceEquals(null, obj))
	        {
		        return false;
	        }
	        if (ReferenceEquals(this, obj))
	        {
		        return true;
	        }
	        // An exact type check, so an instance of a derived type never equals an Oblast.
	        if (obj.GetType() != typeof(Oblast))
	        {
		        return false;
	        }
	        return Equals((Oblast) obj);
        }

        public override int GetHashCode()
        {
	        unchecked
	        {
		        // Hashes the same three members that Equals compares, mixing them with the
		        // multiplier 397 inside unchecked so that overflow wraps instead of throwing.
		        return (((this.Stranka != null ? this.Stranka.GetHashCode() : 0) * 397) ^ (this.Sloupec != null ? this.Sloupec.GetHashCode() : 0)) * 397 ^ (Oznaceni != null ? Oznaceni.GetHashCode() : 0);
	        }
        }

        public static bool operator ==(Oblast left, Oblast right)
        {
	        // Resolves to the static object.Equals: two nulls are equal, a single null is not, and
	        // otherwise the virtual Equals(object) decides.
	        return Equals(left, right);
        }

        public static bool operator !=(Oblast left, Oblast right)
        {
	        return !Equals(left, right);
        }
    }
}
