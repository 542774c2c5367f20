/*
 * Exposes a style's NameLocal, the name Word shows in its local language, as Name().
 */
using Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions
{
    public static class StyleExtension
    {
        public static string Name(this Style style)
        {
            return style.NameLocal;
        }
    }
}
