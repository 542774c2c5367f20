/*
 * Builds a new Word package that lists the semantic comments of an open Word document, grouped
 * under one heading per key. Start opens a modal dialog that is handed this object. Generate
 * creates an empty package and adds a styles part filled with copies of the template's styles. It
 * then writes the grouped data from LoadData into the body, adds a three-part header, saves the
 * package and, if asked, opens the result in the same Word instance. ApplyHeader and
 * AddStylesPartToPackage are static and need only a MainDocumentPart. The nested data class
 * carries one comment's values from LoadData to TransferData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.Office.Core;
using NLog;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Creating;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Forms;
using Document = Microsoft.Office.Interop.Word.Document;
using Run = DocumentFormat.OpenXml.Wordprocessing.Run;
using Styles = DocumentFormat.OpenXml.Wordprocessing.Styles;

namespace Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers
{
    /// <summary>
    ///     Provádí generování přehledu sémantických komentářů
    /// </summary>
    public partial class SemanticCommentOverviewManager : ISemanticCommentOverviewGenerator
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The open Word document whose comments are read; its name and Author property label the
        /// header, and its Application opens the finished file.
        /// </summary>
        private readonly Document m_sourceDocument;

        public SemanticCommentOverviewManager(Document sourceDocument)
        {
            m_sourceDocument = sourceDocument;
        }

        public void Start()
        {
            // ShowDialog blocks the caller until the dialog window is closed.
            new Window { Width = 310, Height = 340, WindowStartupLocation = WindowStartupLocation.CenterScreen, ResizeMode = ResizeMode.NoResize, Title = "Generovat přehled komentářů", Content = new GenerateSemanticCommentOverviewDialog(m_sourceDocument.Name, this) }.ShowDialog();
        }

        /// <summary>
        /// Lays out one header line: the left text at the margin, the centre text after a
        /// centre-aligned positional tab, and the right text after a right-aligned one, both tabs
        /// measured from the margin. The header part gets the relationship id "r97", and the
        /// section's header reference points at the part through that same id.
        /// </summary>
        public static void ApplyHeader(MainDocumentPart mainDocumentPart, string leftText, string centerText, string rightText)
        {
            HeaderPart headerPart = mainDocumentPart.AddNewPart<HeaderPart>("r97");
            DocumentFormat.OpenXml.Wordprocessing.Header header = new DocumentFormat.OpenXml.Wordprocessing.Header();
            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            Run leftRun = new Run();
            Text textLeft = new Text { Text = leftText };
            leftRun.AppendChild(textLeft);

            paragraph.AppendChild(leftRun);

            Run tabLeft = new Run();
            PositionalTab positionalTabLeft = new PositionalTab { Alignment = AbsolutePositionTabAlignmentValues.Center, RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin, Leader = AbsolutePositionTabLeaderCharValues.None };
            tabLeft.AppendChild(positionalTabLeft);

            paragraph.AppendChild(tabLeft);

            Run centerRun = new Run();
            Text textCenter = new Text { Text = centerText };
            centerRun.AppendChild(textCenter);

            paragraph.AppendChild(centerRun);

            Run tabRight = new Run();
            PositionalTab positionalTabRight = new PositionalTab { Alignment = AbsolutePositionTabAlignmentValues.Right, RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin, Leader = AbsolutePositionTabLeaderCharValues.None };
            tabRight.AppendChild(positionalTabRight);

            paragraph.AppendChild(tabRight);

            Run rightRun = new Run();
            Text textRight = new Text { Text = rightText };
            rightRun.AppendChild(textRight);

            paragraph.AppendChild(rightRun);

            header.AppendChild(paragraph);
            headerPart.Header = header;

            // Descendants finds the first section properties anywhere in the body, including ones
            // nested in a paragraph; if there are none, new ones are appended at the end of the
            // body.
            SectionProperties sPr = mainDocumentPart.Document.Body.Descendants<SectionProperties>().FirstOrDefault();

            if (sPr == null)
            {
                sPr = new SectionProperties();
                mainDocumentPart.Document.Body.AppendChild(sPr);
            }

            HeaderReference headerReference = new HeaderReference();
            headerReference.Type = HeaderFooterValues.Default;
            headerReference.Id = "r97";
            // Inserting at index 0 keeps the header reference ahead of the other section settings,
            // where the schema expects header references.
            sPr.InsertAt(headerReference, 0);
        }

        /// <summary>
        /// Reads the Styles element from the template's style part through a read-only package, and
        /// frees the template file once the package is closed.
        /// </summary>
        public Styles ExtractStyles()
        {
            TemplateManager templateManager = new TemplateManager("Bradavex.Welrodor.Editing.eEdice", @"Resources.eEdice.full.dotx");
            templateManager.LoadResources();

            Styles styles;

            using (WordprocessingDocument doc = WordprocessingDocument.Open(templateManager.FileName, false))
            {
                styles = doc.MainDocumentPart.StyleDefinitionsPart.Styles;
            }

            templateManager.FreeResources();

            return styles;
        }

        /// <summary>
        /// Order matters: the styles part is filled before the body is written, so the style ids
        /// used by TransferData ("Nadpis", "Podnadpis", "Normal") resolve against the template's
        /// definitions. The package is saved when the using block ends, before the optional open.
        /// </summary>
        public void Generate(string directory, string fileName, bool openAfterGenerate)
        {
            IWordDocumentCreator wordDocumentCreator = new EmptyWordDocumentCreator(directory, fileName);

            using (WordprocessingDocument document = wordDocumentCreator.Create())
            {
                MainDocumentPart mainPart = document.AddMainDocumentPart();
                mainPart.Document = new DocumentFormat.OpenXml.Wordprocessing.Document();

                // The new part starts with an empty Styles root, so StyleDefinitionsPart.Styles
                // below is not null.
                AddStylesPartToPackage(mainPart);

                Styles documentStyles = mainPart.StyleDefinitionsPart.Styles;
                Styles templateStyles = ExtractStyles();

                foreach (OpenXmlElement templateStyle in templateStyles.ChildElements)
                {
                    // Each style is cloned because an Open XML element can belong to only one
                    // parent; appending the template's element itself would throw.
                    documentStyles.AppendChild(templateStyle.Clone() as OpenXmlElement);
                }

                Body body = mainPart.Document.AppendChild(new Body());

                body.Append();

                // Dictionary enumeration order in TransferData decides the order of the headings
                // in the output.
                Dictionary<string, IList<SemanticCommentSimpleData>> semanticCommentData = LoadData(m_sourceDocument);

                TransferData(body, semanticCommentData);

                // The right header text is the current local time in the "g" pattern of the cs-CZ
                // culture, meaning short date followed by short time.
                DateTime now = DateTime.Now;
                CultureInfo provider = new CultureInfo("cs-CZ");
                DocumentProperties properties = m_sourceDocument.BuiltInDocumentProperties as DocumentProperties;
                // The centre text is the Author built-in property; the "as string" cast yields
                // null when the value is not a string.
                ApplyHeader(mainPart, "Přehled komentářů - " + m_sourceDocument.Name, properties[@"Author"].Value as string, now.ToString("g", provider));
            }

            // Only the opening of the finished file is guarded; an exception while building the
            // package reaches the caller instead of this handler.
            try
            {
                if (openAfterGenerate)
                {
                    // Opens the file at the same directory and name that were passed to
                    // EmptyWordDocumentCreator.
                    m_sourceDocument.Application.Documents.Open(Path.Combine(directory, fileName));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                MessageBox.Show(@"Při generování přehledu komentářů se vyskytla chyba.", @"Přehled komentářů");
            }
        }

        /// <summary>
        /// For every key, appends a "Nadpis" paragraph with the key. Each of its entries then gets
        /// two paragraphs: a "Podnadpis" line with the commented text and trimmed pagination, and a
        /// "Normal" paragraph built from the entry's XML with the trimmed comment appended. For
        /// example, CommentedText "abc", Pagination " 12 " and Comment " note " give the line "abc
        /// (12)" and a paragraph whose runs end with " : note".
        /// </summary>
        private void TransferData(Body body, Dictionary<string, IList<SemanticCommentSimpleData>> semanticCommentData)
        {
            // <Paragraph>
            //      <ParagraphProperties>
            //          <ParagraphStyleId Val="Nadpis" />
            //      </ParagraphProperties>
            //      <Run>
            //          <Text> TEXT </Text>
            //      </Run>
            // </Paragraph>
            // 
            // <Paragraph>
            //      <ParagraphProperties>
            //          <ParagraphStyleId Val="Normal" />
            //      </ParagraphProperties>
            //      <Run>
            //          <Text xml:space="preserve"> TEXT </Text>
            //      </Run>
            // </Paragraph> 
            foreach (KeyValuePair<string, IList<SemanticCommentSimpleData>> keyValuePair in semanticCommentData)
            {
                IList<SemanticCommentSimpleData> value = keyValuePair.Value;

                var paragraph = body.AppendChild(new DocumentFormat.OpenXml.Wordprocessing.Paragraph());
                paragraph.AppendChild(new Run()).AppendChild(new Text(keyValuePair.Key));

                // A fresh paragraph has no properties, so they are created here; PrependChild
                // keeps them as the first child, where the schema requires them.
                if (paragraph.Elements<ParagraphProperties>().Count() == 0)
                {
                    paragraph.PrependChild(new ParagraphProperties());
                }

                ParagraphProperties paragraphProps = paragraph.Elements<ParagraphProperties>().First();
                ParagraphStyleId paragraphStyleId = new ParagraphStyleId { Val = @"Nadpis" };
                paragraphProps.ParagraphStyleId = paragraphStyleId;

                foreach (SemanticCommentSimpleData semanticCommentSimpleData in value)
                {
                    var paragraph1 = body.AppendChild(new DocumentFormat.OpenXml.Wordprocessing.Paragraph());

                    if (paragraph1.Elements<ParagraphProperties>().Count() == 0)
                    {
                        paragraph1.PrependChild(new ParagraphProperties());
                    }

                    ParagraphProperties paragraph1Props = paragraph1.Elements<ParagraphProperties>().First();
                    ParagraphStyleId paragraph1StyleId = new ParagraphStyleId { Val = @"Podnadpis" };
                    paragraph1Props.ParagraphStyleId = paragraph1StyleId;

                    paragraph1.AppendChild(new Run()).AppendChild(new Text(semanticCommentSimpleData.CommentedText + " (" + semanticCommentSimpleData.Pagination.Trim() + ")"));

                    var paragraph2 = body.AppendChild(new DocumentFormat.OpenXml.Wordprocessing.Paragraph());

                    if (paragraph2.Elements<ParagraphProperties>().Count() == 0)
                    {
                        paragraph2.PrependChild(new ParagraphProperties());
                    }

                    ParagraphProperties paragraph2Props = paragraph2.Elements<ParagraphProperties>().First();
                    ParagraphStyleId paragraph2StyleId = new ParagraphStyleId { Val = @"Normal" };
                    paragraph2Props.ParagraphStyleId = paragraph2StyleId;

                    // Setting InnerXml replaces every child, including the ParagraphProperties set
                    // just above; where the supplied XML brings none, they are put back, so the
                    // paragraph keeps the Normal style.
                    paragraph2.InnerXml = semanticCommentSimpleData.CommentedTextXml;

                    if (paragraph2.ParagraphProperties == null)
                    {
                        paragraph2.PrependChild(paragraph2Props);
                    }

                    // Runs to drop are collected first and removed after the loop, because
                    // removing children while enumerating ChildElements would break the
                    // enumeration.
                    IList<Run> runsForRemoval = new List<Run>();

                    IEnumerator<OpenXmlElement> paragraph2Enumerator = paragraph2.ChildElements.GetEnumerator();

                    while (paragraph2Enumerator.MoveNext())
                    {
                        if (paragraph2Enumerator.Current is Run run)
                        {
                            // Runs without properties stay as they are. Runs with properties but
                            // no run style lose all direct formatting. Runs styled "Odkaznakoment"
                            // are dropped entirely. Any other run keeps only its run style.
                            if (run.RunProperties != null)
                            {
                                RunStyle runStyle = run.RunProperties.RunStyle;

                                if (runStyle == null)
                                {
                                    run.RunProperties.Remove();
                                }
                                else if (runStyle.Val == @"Odkaznakoment")
                                {
                                    runsForRemoval.Add(run);
                                }
                                else
                                {
                                    // The style is cloned before its parent properties are
                                    // removed, because it is a child of the element being removed.
                                    RunStyle newCommentRunStyle = run.RunProperties.RunStyle.CloneNode(true) as RunStyle;
                                    run.RunProperties.Remove();

                                    // PrependChild places the new run properties first in the run,
                                    // as the schema requires.
                                    RunProperties newRunProperties = run.PrependChild(new RunProperties());
                                    newRunProperties.RunStyle = newCommentRunStyle;
                                }
                            }
                        }
                    }

                    foreach (Run run in runsForRemoval)
                    {
                        run.Remove();
                    }

                    paragraph2Enumerator.Dispose();

                    // The comment text is added as a plain run after all runs taken from the XML.
                    paragraph2.AppendChild(new Run()).AppendChild(new Text(" : " + semanticCommentSimpleData.Comment.Trim()));
                }
            }
        }

        /// <summary>
        /// Creates a styles part holding only an empty Styles root and saves it, giving callers a
        /// part to which style elements can be appended.
        /// </summary>
        public static StyleDefinitionsPart AddStylesPartToPackage(MainDocumentPart mainDocumentPart)
        {
            StyleDefinitionsPart part = mainDocumentPart.AddNewPart<StyleDefinitionsPart>();
            Styles root = new Styles();
            root.Save(part);
            return part;
        }

        /// <summary>
        /// Immutable holder of one comment's values; ToString lists type, pagination, commented
        /// text and comment, but leaves out the XML.
        /// </summary>
        private class SemanticCommentSimpleData
        {
            private readonly string m_type;
            private readonly string m_pagination;
            private readonly string m_commentedText;
            private readonly string m_commentedTextXml;
            private readonly string m_comment;

            public SemanticCommentSimpleData(string type, string pagination, string commentedText, string comment, string commentedTextXml)
            {
                m_type = type;
                m_pagination = pagination;
                m_commentedText = commentedText;
                m_comment = comment;
                m_commentedTextXml = commentedTextXml;
            }

            public string Type => m_type;

            public string Pagination => m_pagination;

            public string CommentedText => m_commentedText;

            public string Comment => m_comment;

            public string CommentedTextXml => m_commentedTextXml;

            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append(@"{");
                builder.Append(@"Type: ");
                builder.Append(m_type);
                builder.Append(@", ");
                builder.Append(@"Pagination: ");
                builder.Append(m_pagination);
                builder.Append(@", ");
                builder.Append(@"CommentedText: ");
                builder.Append(m_commentedText);
                builder.Append(@", ");
                builder.Append(@"Comment: ");
                builder.Append(m_comment);
                builder.Append(@"}");
                return builder.ToString();
            }
        }
    }
}
