using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Properties;
using Word = Microsoft.Office.Interop.Word;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers
{
    /// <summary>
    /// Reads the source document's comments for the overview.
    /// </summary>
    public partial class SemanticCommentOverviewManager
    {
        private static readonly XNamespace WordprocessingMl = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        /// <summary>
        /// Comments grouped by type (the comment's author) in document order; for each, the
        /// pagination (last folio before the commented text), the commented text, its paragraph
        /// content in WordprocessingML and the comment text without the locked copy of that text.
        /// </summary>
        private Dictionary<string, IList<SemanticCommentSimpleData>> LoadData(Word.Document document)
        {
            var data = new Dictionary<string, IList<SemanticCommentSimpleData>>();

            foreach (Word.Comment comment in document.Comments)
            {
                Word.Range scope = comment.Scope;
                string pagination = FindLastFolio(document.Range(0, scope.Start));
                var simpleData = new SemanticCommentSimpleData(comment.Author, pagination, scope.Text ?? string.Empty,
                    GetCommentText(comment), GetParagraphContentXml(scope.WordOpenXML));
                Logger.Debug(simpleData.ToString());

                if (!data.TryGetValue(comment.Author, out IList<SemanticCommentSimpleData> comments))
                {
                    comments = new List<SemanticCommentSimpleData>();
                    data.Add(comment.Author, comments);
                }

                comments.Add(simpleData);
            }

            return data;
        }

        /// <summary>
        /// Text of the range's last stretch in the foliation (pagination) character style, or an
        /// empty string if the range has no pagination.
        /// </summary>
        internal static string FindLastFolio(Word.Range range)
        {
            Word.Characters characters = range.Characters;
            var folio = new StringBuilder();

            for (int i = characters.Count; i >= 1; i--)
            {
                Word.Range character = characters[i];
                if ((character.get_Style() as Word.Style)?.NameLocal == Resources.StyleName_Foliace)
                {
                    folio.Insert(0, character.Text);
                }
                else if (folio.Length > 0)
                {
                    break;
                }
            }

            return folio.ToString();
        }

        private static string GetCommentText(Word.Comment comment)
        {
            string text = comment.Range.Text ?? string.Empty;

            foreach (Word.ContentControl contentControl in comment.Range.ContentControls)
            {
                string copy = contentControl.Range.Text;
                if (contentControl.Tag != EeContentControl.SemanticCommentTag || string.IsNullOrEmpty(copy))
                {
                    continue;
                }

                int index = text.IndexOf(copy, StringComparison.Ordinal);
                if (index >= 0)
                {
                    text = text.Remove(index, copy.Length);
                }
            }

            return text;
        }

        /// <summary>
        /// The paragraphs of the package body (Range.WordOpenXML) as one paragraph's content: the
        /// first paragraph's properties followed by the runs of all paragraphs.
        /// </summary>
        private static string GetParagraphContentXml(string wordOpenXml)
        {
            XElement body = XDocument.Parse(wordOpenXml).Descendants(WordprocessingMl + "body").FirstOrDefault();
            var builder = new StringBuilder();
            bool firstParagraph = true;

            foreach (XElement paragraph in body?.Elements(WordprocessingMl + "p") ?? Enumerable.Empty<XElement>())
            {
                foreach (XElement child in paragraph.Elements())
                {
                    if (firstParagraph || child.Name != WordprocessingMl + "pPr")
                    {
                        builder.Append(child.ToString(SaveOptions.DisableFormatting));
                    }
                }

                firstParagraph = false;
            }

            return builder.ToString();
        }
    }
}
