/*
 * Supplies the ribbon style entries as a list of ViewEntry objects.
 */
using System.Collections.Generic;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Providers
{
    public interface IRibbonStylesProvider
    {
        List<ViewEntry> LoadRibbonStyles();
    }
}
