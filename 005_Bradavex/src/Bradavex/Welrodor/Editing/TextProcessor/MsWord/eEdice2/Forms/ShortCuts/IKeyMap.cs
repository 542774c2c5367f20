using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms.ShortCuts
{
    /// <summary>
    /// Finds key information by any of the three key types; callers must handle a null result when
    /// a key is not found.
    /// </summary>
    public interface IKeyMap
    {
        KeyInfo FindByKeys(Keys key);

        KeyInfo FindByWdKeys(WdKey key);

        KeyInfo FindByInputKeys(System.Windows.Input.Key key);
    }
}
