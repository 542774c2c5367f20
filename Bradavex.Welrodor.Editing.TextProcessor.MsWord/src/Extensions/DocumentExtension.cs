using Microsoft.Office.Interop.Word;
using System.Collections.Generic;
using Bradavex.Welrodor.TextEditingTools.Commons;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions
{
    public static class DocumentExtension
    {
        /// <summary>
        /// Maps localized Czech style names to built-in styles, so they can be found by
        /// WdBuiltinStyle instead of by name. Keys are case-sensitive.
        /// </summary>
        private static Dictionary<string, WdBuiltinStyle> LocalizedStyleAdapter = new Dictionary<string, WdBuiltinStyle>
        {
            { "Standardní písmo odstavce", WdBuiltinStyle.wdStyleDefaultParagraphFont },
            { "standardní písmo", WdBuiltinStyle.wdStyleDefaultParagraphFont },
            { "Normální", WdBuiltinStyle.wdStyleNormal }
        };

        /// <summary>
        /// The document's style of the given name; the localized names above are looked up as
        /// built-in styles. Word throws for a name the document does not define.
        /// </summary>
        public static Style Style(this Document document, string name)
        {
            if (LocalizedStyleAdapter.TryGetValue(name, out WdBuiltinStyle builtinStyle))
            {
                return document.Styles[builtinStyle];
            }

            return document.Styles[name];
        }
    }
}
