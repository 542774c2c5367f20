using Bradavex.Welrodor.MsWord.AddIn.Korektury.Enum;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;

namespace Bradavex.Welrodor.MsWord.AddIn.Korektury.Helper
{
    /// <summary>
    /// The header of both list columns: the totals shown beside the column names, followed by an
    /// arrow on the column the list was last sorted by.
    /// </summary>
    public class ListHeader : ViewModelBase
    {
        private const string ASCENDING_MARK = " ▲";
        private const string DESCENDING_MARK = " ▼";

        private string m_wordColumnOccurences;
        private string m_freqColumnOccurences;
        private SortBy? m_sortedBy;
        private bool m_ascending;

        public string WordColumnOccurences
        {
            get => m_wordColumnOccurences + Mark(SortBy.Lexicographically);
            set { m_wordColumnOccurences = value; OnPropertyChanged(); }
        }

        public string FreqColumnOccurences
        {
            get => m_freqColumnOccurences + Mark(SortBy.Frequency);
            set { m_freqColumnOccurences = value; OnPropertyChanged(); }
        }

        public void SortWordAscending() => SetSort(SortBy.Lexicographically, true);

        public void SortWordDescending() => SetSort(SortBy.Lexicographically, false);

        public void SortFreqAscending() => SetSort(SortBy.Frequency, true);

        public void SortFreqDescending() => SetSort(SortBy.Frequency, false);

        private string Mark(SortBy column)
        {
            if (m_sortedBy != column)
                return string.Empty;
            return m_ascending ? ASCENDING_MARK : DESCENDING_MARK;
        }

        private void SetSort(SortBy sortBy, bool ascending)
        {
            m_sortedBy = sortBy;
            m_ascending = ascending;
            OnPropertyChanged(nameof(WordColumnOccurences));
            OnPropertyChanged(nameof(FreqColumnOccurences));
        }
    }
}
