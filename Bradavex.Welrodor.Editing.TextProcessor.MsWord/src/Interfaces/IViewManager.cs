/*
 * Tracks hidden styles for the view: saving a list of ViewEntry items, testing a control id for
 * hidden state, and refreshing.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Interfaces
{
    public interface IViewManager
    {
        void Refresh();
        void SaveHiddenStyles(List<ViewEntry> hiddenStyles);
        bool IsStyleHidden(string controlId);        
    }
}
