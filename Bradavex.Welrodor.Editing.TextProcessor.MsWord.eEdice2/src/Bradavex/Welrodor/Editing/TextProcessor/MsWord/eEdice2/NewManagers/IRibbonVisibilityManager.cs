/*
 * Saves which ribbon ViewEntry items are hidden, reloads the entries, and answers whether a style
 * id is hidden.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers
{
    public interface IRibbonVisibilityManager
    {
        void SaveHiddenElements(List<ViewEntry> viewEntries);
        List<ViewEntry> LoadRibbonStyles();
        bool IsElementHidden(string styleId);
    }
}
