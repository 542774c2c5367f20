/*
 * An obsolete resource manager that adds nothing to ResourceManagerBase except an empty public
 * constructor.
 */
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Managers;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core
{
    [System.Obsolete]
    public class ImageManager : ResourceManagerBase
    {
        #region Public  ---------------------------------------------------------------------------

        public ImageManager()
        {
        }

        #endregion
    }
}
