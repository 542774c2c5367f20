/*
 * Holds the total texts shown in the header of the word column and the frequency column. Each
 * property reads its own field and writes it through ViewModelBase's Set, passing the field by
 * reference. The four sort methods have no body.
 */
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Helper
{
    /// <summary>
    /// The header of both list columns: the totals shown beside the column names.
    /// </summary>
    public class ListHeader : ViewModelBase
    {
        private string m_wordColumnOccurences;
        private string m_freqColumnOccurences;

        public string WordColumnOccurences
        {
            get => m_wordColumnOccurences;
            set => Set(ref m_wordColumnOccurences, value);
        }

        public string FreqColumnOccurences
        {
            get => m_freqColumnOccurences;
            set => Set(ref m_freqColumnOccurences, value);
        }

        public void SortWordAscending() { }

        public void SortWordDescending() { }

        public void SortFreqAscending() { }

        public void SortFreqDescending() { }
    }
}
