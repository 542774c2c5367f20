using System.Collections.ObjectModel;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Exceptions;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models
{
    /// <summary>
    /// Node of a tree of view entries; equality rests on Id alone.
    /// </summary>
    public class ViewEntry
    {
        private string m_id = null;

        /// <summary>
        /// A unique object id. Can be set only once. After the first set any attempt to set a value will cause AlreadySetException to be thrown.
        /// </summary>
        public string Id
        {
            get => m_id;
            set
            {
                // A null value passes without setting anything, so Id can still be set later.
                if (m_id != null)
                {
                    throw new AlreadySetException("Id value can be set only once.");
                }
                m_id = value;
            }
        }

        public ViewEntry Parent { get; set; }

        public string GroupName { get; set; }

        public string Name { get; set; }

        public bool Checked { get; set; }

        public ObservableCollection<ViewEntry> SubItems { get; set; }

        /// <summary>
        /// Entries with no Id all hash alike, as Equals treats any two of them as equal.
        /// </summary>
        public override int GetHashCode()
        {
            return m_id?.GetHashCode() ?? 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var item = (ViewEntry)obj;

            // Two entries without an Id compare equal here.
            return Id == item.Id;
        }
    }
}
