// Stand-in for Word (not Word itself): the styles a document defines. A style the document does not
// define is an error, as in Word; CopyStylesFromTemplate reads the style names from a .dotx file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    public partial class Style
    {
        internal Style(string nameLocal, WdStyleType type, WdBuiltinStyle? builtIn = null)
        {
            NameLocal = nameLocal;
            Type = type;
            BuiltIn = builtIn;
        }

        internal WdBuiltinStyle? BuiltIn { get; }

        public string NameLocal { get; }

        public WdStyleType Type { get; internal set; }

        public override string ToString() => NameLocal;
    }

    public partial class Styles : IEnumerable
    {
        private readonly List<Style> m_styles = new List<Style>();

        internal Styles()
        {
            // A new Word document offers every built-in style, the headings among them, by name or
            // by WdBuiltinStyle, and its NameLocal values follow the installed language. This stub
            // defines only Normal and Default Paragraph Font, with fixed Czech names, so asking
            // for any other WdBuiltinStyle gives the collection error.
            Normal = Add("Normální", WdStyleType.wdStyleTypeParagraph, WdBuiltinStyle.wdStyleNormal);
            DefaultParagraphFont = Add("Standardní písmo odstavce", WdStyleType.wdStyleTypeCharacter, WdBuiltinStyle.wdStyleDefaultParagraphFont);
        }

        internal Style Normal { get; }
        internal Style DefaultParagraphFont { get; }

        public int Count => m_styles.Count;

        public Style Add(string Name, object Type = null)
        {
            var type = Type is WdStyleType t ? t : Type is int i ? (WdStyleType)i : WdStyleType.wdStyleTypeParagraph;
            if (Find(Name) != null)
                throw Story.Error(Story.E_NotAvailable, $"The style name '{Name}' already exists.");
            return Add(Name, type, null);
        }

        private Style Add(string name, WdStyleType type, WdBuiltinStyle? builtIn)
        {
            var style = new Style(name, type, builtIn);
            m_styles.Add(style);
            return style;
        }

        private Style Find(string name) => m_styles.FirstOrDefault(s => string.Equals(s.NameLocal, name, StringComparison.CurrentCultureIgnoreCase));

        /// <summary>By name (Word ignores case), by WdBuiltinStyle, or a Style itself.</summary>
        public Style this[object Index] => Resolve(Index);

        internal Style Resolve(object index)
        {
            Style style;
            switch (index)
            {
                case Style s:
                    style = m_styles.Contains(s) ? s : Find(s.NameLocal);
                    break;
                case string name:
                    style = Find(name);
                    break;
                case WdBuiltinStyle builtIn:
                    style = m_styles.FirstOrDefault(s => s.BuiltIn == builtIn);
                    break;
                default:
                    style = null;
                    break;
            }
            return style ?? throw Story.Error(Story.E_NoMember, "The requested member of the collection does not exist.");
        }

        /// <summary>Takes over the styles a template defines: new names are added, the type of known ones
        /// follows the template.</summary>
        internal void CopyFrom(string fileName)
        {
            using (var template = WordprocessingDocument.Open(fileName, false))
            {
                var styles = template.MainDocumentPart?.StyleDefinitionsPart?.Styles;
                if (styles == null)
                    return;
                foreach (var definition in styles.Elements<W.Style>())
                {
                    string name = definition.StyleName?.Val?.Value ?? definition.StyleId?.Value;
                    if (string.IsNullOrEmpty(name) || definition.Default?.Value == true)
                        continue; // the defaults are Normal and Default Paragraph Font, which every document has
                    var type = definition.Type?.Value == W.StyleValues.Character ? WdStyleType.wdStyleTypeCharacter
                        : definition.Type?.Value == W.StyleValues.Table ? WdStyleType.wdStyleTypeTable
                        : definition.Type?.Value == W.StyleValues.Numbering ? WdStyleType.wdStyleTypeList
                        : WdStyleType.wdStyleTypeParagraph;
                    var known = Find(name);
                    if (known == null)
                        Add(name, type, null);
                    else if (known.BuiltIn == null)
                        known.Type = type;
                }
            }
        }

        public IEnumerator GetEnumerator() => m_styles.GetEnumerator();
    }
}
