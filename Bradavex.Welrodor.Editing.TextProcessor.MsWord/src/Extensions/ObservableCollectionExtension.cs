using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions
{
    /// <summary>
    /// Extension helpers for observable collections bound to the UI.
    /// </summary>
    public static class ObservableCollectionExtension
    {
        /// <summary>
        /// Sorts in place by moving items, so bound views get Move notifications instead of a
        /// reset.
        /// </summary>
        public static void Sort<T>(this ObservableCollection<T> observableCollection) where T : IComparable
        {
            List<T> sortableList = observableCollection.OrderBy(x => x).ToList();
            for (int i = 0; i < sortableList.Count; i++)
            {
                // The search starts at i, so an equal item already placed before i stays there.
                observableCollection.Move(observableCollection.ToList().IndexOf(sortableList[i], i), i);
            }
        }
    }
}
