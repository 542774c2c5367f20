/*
 * Keeps the ids of ribbon elements the user has hidden in the view-entry repository, and marks the
 * provider's entry tree to match. Saving empties the repository and stores every unchecked entry
 * at any depth. Loading sets each entry's Checked to whether its id is absent from the repository.
 * Both walk the tree through Flatten.
 */
using System.Collections.Generic;
using System.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Providers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers
{
    /// <summary>
    /// Joins the hideable ribbon elements with the hidden ones stored in the view settings: an
    /// element is shown (checked) unless its id is stored.
    /// </summary>
    public class RibbonVisibilityManager : IRibbonVisibilityManager
    {
        private readonly IViewEntryRepository m_viewEntryRepository;
        private readonly IRibbonStylesProvider m_ribbonStylesProvider;

        public RibbonVisibilityManager(IViewEntryRepository viewEntryRepository, IRibbonStylesProvider ribbonStylesProvider)
        {
            m_viewEntryRepository = viewEntryRepository;
            m_ribbonStylesProvider = ribbonStylesProvider;
        }

        /// <summary>
        /// The unchecked entries, with their sub-items, replace the stored hidden elements.
        /// </summary>
        public void SaveHiddenElements(List<ViewEntry> viewEntries)
        {
            // Every stored entry is deleted first, so elements that were checked again stop being
            // hidden. Save is called only after all inserts.
            foreach (var viewEntry in m_viewEntryRepository.GetViewEntries())
            {
                m_viewEntryRepository.DeleteViewEntry(viewEntry.Id);
            }

            foreach (var viewEntry in Flatten(viewEntries).Where(v => !v.Checked))
            {
                m_viewEntryRepository.InsertViewEntry(viewEntry);
            }

            m_viewEntryRepository.Save();
        }

        public List<ViewEntry> LoadRibbonStyles()
        {
            var viewEntries = m_ribbonStylesProvider.LoadRibbonStyles();
            foreach (var viewEntry in Flatten(viewEntries))
            {
                viewEntry.Checked = !IsElementHidden(viewEntry.Id);
            }

            return viewEntries;
        }

        public bool IsElementHidden(string styleId)
        {
            return m_viewEntryRepository.GetViewEntryById(styleId) != null;
        }

        private static IEnumerable<ViewEntry> Flatten(IEnumerable<ViewEntry> viewEntries)
        {
            // Walks the tree depth-first, parent before children: a parent with children A and B
            // yields the parent, A, A's children, then B. Null SubItems count as none.
            return viewEntries.SelectMany(v => new[] { v }.Concat(Flatten(v.SubItems ?? Enumerable.Empty<ViewEntry>())));
        }
    }
}
