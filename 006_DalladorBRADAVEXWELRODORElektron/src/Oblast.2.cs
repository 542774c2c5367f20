using System;
using System.Diagnostics;

namespace Dallador.BRADAVEX.WELRODOR.ElektronickeEdice.Pomucky.Strankovani
{
    [DebuggerDisplay("Označení = {Oznaceni} ({Stranka}, {Sloupec})")]

    public class 
        
        Oblast : IEquatable<Oblast>, IComparable<Oblast>
    {
        public Stranka Stranka { get; set; }
        public Sloupec Sloupec { get; set; }
        public string Oznaceni { get; set; }

        /// <summary>
        /// Only the column moves when there is one; the page advances only for a region without a
        /// column. Stranka must not be null.
        /// </summary>
        public Oblast Vpred()
        {
            Stranka strNovaStranka = Stranka.DejStranku(this.Stranka.Oznaceni, this.Stranka.FormatKnihy);
            Sloupec slnovySloupec = this.Sloupec;

            if (this.Sloupec != null)
            {
                slnovySloupec = this.Sloupec.Nasledujici();
            }
            else
            {
                strNovaStranka = strNovaStranka.Nasledujici();
            }

            return new Oblast(strNovaStranka, slnovySloupec);
        }

        public Oblast()
        {

        }
       

        /// <summary>
        /// These constructors leave Sloupec null, so stepping moves by whole pages.
        /// </summary>
        public Oblast(
			string strOznaceni)
        {
	        Stranka stranka = Stranka.DejStranku(strOznaceni);
			this.Stranka = stranka;
            NastavitOznaceni();
        }
        
        /// <summary>
        /// Oznaceni is computed only in the constructors, so setting Stranka or Sloupec later
        /// leaves it stale and affects Equals and CompareTo.
        /// </summary>
        private void
            NastavitOznaceni()
        {
            Oznaceni = ToString();
        }


        public Oblast(
			string strOznaceni, 
			FormatKnihy fkFormatKnihy)
        {
	        Stranka stranka = Stranka.DejStranku(strOznaceni, fkFormatKnihy);
			this.Stranka = stranka;
            NastavitOznaceni();
        }

        public Oblast(Stranka stStranka, Sloupec slSloupec)
        {
            this.Stranka = stStranka;
            this.Sloupec = slSloupec;
            NastavitOznaceni();
        }

        /// <summary>
        /// Mirrors Vpred: a column steps back within the same page, otherwise the page steps back.
        /// </summary>
        public Oblast Vzad()
        {
            Stranka strNovaStranka = Stranka.DejStranku(this.Stranka.Oznaceni, this.Stranka.FormatKnihy);
            Sloupec slnovySloupec = this.Sloupec;
            if (this.Sloupec != null)
            {
                slnovySloupec = this.Sloupec.Predchozi();
            }
            else
            {
                strNovaStranka = strNovaStranka.Predchozi();
            }

            return new Oblast(strNovaStranka, slnovySloupec);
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
        /// Ordinal comparison of the labels, so "10" sorts before "2". A null argument sorts before
        /// this region.
        /// </summary>
        public int CompareTo(Oblast other)
        {
            if (ReferenceEquals(null, other))
            {
                return 1;
            }
            return string.CompareOrdinal(Oznaceni, other.Oznaceni);
        }

        /// <summary>
        /// Page label followed directly by the column label with no separator. A missing part adds
        /// nothing.
        /// </summary>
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
	        // Exact type match, so an instance of a derived type never equals an Oblast.
	        if (obj.GetType() != typeof(Oblast))
	        {
		        return false;
	        }
	        return Equals((Oblast) obj);
        }

        /// <summary>
        /// Hashes mutable properties, so changing them while the region sits in a hash-based
        /// collection breaks lookup.
        /// </summary>
        public override int GetHashCode()
        {
	        unchecked
	        {
		        return (((this.Stranka != null ? this.Stranka.GetHashCode() : 0) * 397) ^ (this.Sloupec != null ? this.Sloupec.GetHashCode() : 0)) * 397 ^ (Oznaceni != null ? Oznaceni.GetHashCode() : 0);
	        }
        }

        public static bool operator ==(Oblast left, Oblast right)
        {
	        return Equals(left, right);
        }

        public static bool operator !=(Oblast left, Oblast right)
        {
	        return !Equals(left, right);
        }
    }
}
