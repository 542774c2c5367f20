/*
 * Tests semantic comments in Word documents. SemanticCommentSettings stores user-defined and
 * excluded comment types in one custom XML part and hides excluded types' reviewers in the view.
 * The tests also cover type validation and the overview manager's steps, which write a .docx
 * listing comments by type with pagination and a header. Comments are created the way the ribbon
 * creates them. The overview test calls the private LoadData and TransferData through reflection
 * and assembles the package with the Open XML SDK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.Creating;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Interop.Word;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Bradavex.Welrodor.Tests
{
    /// <summary>
    /// UserDefinedSemanticCommentManager, SemanticCommentsForm, the overview's Generate and the
    /// reload command reach WPF (MessageBox, windows, TemplateRibbon), which Mono cannot load: these
    /// tests go through the settings and the overview's own steps that those jobs call.
    /// </summary>
    public class SemanticCommentTests
    {
        /// <summary>
        /// Each call starts a new application. The "foliace" character style is added so the
        /// overview test can mark pagination with it.
        /// </summary>
        private static Document NewDocument(string text)
        {
            var application = new Application();
            Document document = application.Documents.Add();
            document.Range(0, 0).InsertAfter(text);
            document.Styles.Add("foliace", WdStyleType.wdStyleTypeCharacter);
            return document;
        }

        /// <summary>
        /// Takes the first ordinal match in the content text and uses its character offsets as
        /// range positions.
        /// </summary>
        private static Range Find(Document document, string text)
        {
            int start = document.Content.Text.IndexOf(text, StringComparison.Ordinal);
            return document.Range(start, start + text.Length);
        }

        /// <summary>A semantic comment inserted over the text as the ribbon inserts it (author the type,
        /// a locked copy of the commented text), then the note typed into it.</summary>
        private static void AddComment(Document document, string commented, string type, string note)
        {
            Find(document, commented).Select();
            Inserting.Factory.Create(WordApplication.Create(document.Application)).InsertSemanticComment(new SemanticCommentItem { Label = type, CopySelection = true });
            document.Application.Selection.TypeText(note);
        }

        /// <summary>
        /// Description is derived from the name; the validation test does not look at it.
        /// </summary>
        private static UserDefinedSemanticCommentType Type(string id, string name, string abbr) =>
            new UserDefinedSemanticCommentType { Id = id, Name = name, Abbr = abbr, Description = "Popis " + name };

        [Fact]
        public void UserDefinedTypesAreAddedEditedAndRemovedInTheDocumentWhereTheManagerReadsThem()
        {
            Document document = NewDocument("Text\r");
            // StartUp runs once on the fresh document before any settings are read or written.
            new SemanticCommentSettings(document).StartUp();

            // Add, then the edit of SemanticCommentDefinitionUc: remove by Id and add under the same Id.
            var settings = new SemanticCommentSettings(document);
            // Each SemanticCommentSettings reads the stored state. Reading back through a new
            // instance shows that the first update was persisted.
            List<UserDefinedSemanticCommentType> types = settings.GetUserDefinedCommentTypes();
            types.Add(Type("a", "Paleografie", "Paleo"));
            types.Add(Type("b", "Kodikologie", "Kodik"));
            settings.UpdateUserDefined(types);
            types = new SemanticCommentSettings(document).GetUserDefinedCommentTypes();
            types.RemoveAll(t => t.Id == "b");
            types.Add(Type("b", "Kodikologie svazku", "KodSv"));
            // The stored list is replaced by the one passed, so the old "b" is gone and only its
            // replacement remains.
            settings.UpdateUserDefined(types);

            // Read as UserDefinedSemanticCommentManager.Refresh reads it.
            var documentSettings = new DocumentSettings<SemanticComments>();
            // ns0 is the prefix for the root EediceSettings element's namespace. The
            // SemanticComments node's XML is deserialized just as the manager would.
            Microsoft.Office.Core.CustomXMLNode node = documentSettings.LoadSettingsXmlPart(document).DocumentElement
                .SelectSingleNode("/ns0:EediceSettings[1]/SemanticComments[1]");
            List<UserDefinedSemanticCommentType> read = documentSettings.Deserialize(node.XML).UserDefinedCommentTypes;
            Assert.Equal(new[] { "a Paleografie Paleo", "b Kodikologie svazku KodSv" }, read.Select(t => $"{t.Id} {t.Name} {t.Abbr}"));
            // Several updates still leave a single part.
            Assert.Equal(1, document.CustomXMLParts.Count);

            types = settings.GetUserDefinedCommentTypes();
            types.RemoveAll(t => t.Id == "a");
            settings.UpdateUserDefined(types);
            // After "a" is removed and the list saved, only "b" remains.
            Assert.Equal(new[] { "b" }, new SemanticCommentSettings(document).GetUserDefinedCommentTypes().Select(t => t.Id));
        }

        [Fact]
        public void AnInvalidTypeIsRefusedAndAValidOneAnswersSuccess()
        {
            // Success comes back as the same shared instance, hence Assert.Same. Failures name the
            // member at fault.
            Assert.Same(Editing.TextProcessor.MsWord.Helpers.ValidationResult.Success, Type("a", "Paleografie", "Paleo").Validate());
            // A name made only of whitespace is refused under Name.
            Assert.Equal(new[] { "Name" }, Type("a", " ", "Paleo").Validate().SelectMany(r => r.MemberNames));
            Assert.Equal(new[] { "Abbr" }, Type("a", "Paleografie", "Paleografie").Validate().SelectMany(r => r.MemberNames));
        }

        [Fact]
        public void ExcludedTypesAreStoredInTheDocumentAndTheirCommentsHiddenInTheView()
        {
            Document document = NewDocument("alfa beta gama\r");
            AddComment(document, "alfa", "Ad autor", "k autorovi");
            AddComment(document, "beta", "Excerpce", "výpisek");
            var settings = new SemanticCommentSettings(document);
            settings.StartUp();
            // Sets the user-defined types first; the re-read expects exactly one, which shows the
            // exclusion updates below leave them in place.
            settings.UpdateUserDefined(new List<UserDefinedSemanticCommentType> { Type("a", "Paleografie", "Paleo") });

            // As SemanticCommentsForm saves: listed types less the ticked ones.
            var all = new HashSet<string> { "Ad autor", "Excerpce" };
            var excluded = new HashSet<string> { "Excerpce" };
            // UpdateExcluded persists the set. UpdateView makes each listed type's reviewer
            // visible unless it is excluded.
            settings.UpdateExcluded(excluded);
            settings.UpdateView(all, excluded);

            var reread = new SemanticCommentSettings(document);
            Assert.Equal(new[] { "Excerpce" }, reread.GetExcludedCommentTypes().Select(t => t.Name));
            Assert.Single(reread.GetUserDefinedCommentTypes());
            // Reviewers are keyed by type name, because comments are inserted under the type's
            // label.
            Reviewers reviewers = document.ActiveWindow.View.Reviewers;
            Assert.False(reviewers["Excerpce"].Visible);
            Assert.True(reviewers["Ad autor"].Visible);

            // At start-up the stored exclusion is applied to the view again.
            reviewers["Excerpce"].Visible = true;
            // StartUp reads the stored exclusion and hides Excerpce again.
            reread.StartUp();
            Assert.False(document.ActiveWindow.View.Reviewers["Excerpce"].Visible);
        }

        [Fact]
        public void TheOverviewListsTheCommentsByTypeWithPaginationTextsAndHeader()
        {
            // "12r " and "13v " become pagination marks in the foliace style. Each comment is
            // labelled with the last mark before it: alfa and beta with 12r, gama with 13v.
            Document document = NewDocument("12r alfa beta 13v gama\r");
            Find(document, "12r ").set_Style("foliace");
            Find(document, "13v ").set_Style("foliace");
            // Italic in the source text; the overview must not carry it over.
            Find(document, "alfa").Font.Italic = 1;
            AddComment(document, "alfa", "Ad autor", "k autorovi");
            AddComment(document, "beta", "Excerpce", "výpisek");
            AddComment(document, "gama", "Ad autor", "znovu");

            var manager = new SemanticCommentOverviewManager(document);
            // TemplateManager finds Bradavex.Welrodor.Editing.eEdice by name; the runner's application base is not the tests' folder.
            Assembly.ReflectionOnlyLoadFrom(typeof(Editing.eEdice.Managers.CustomSettingsManager).Assembly.Location);
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);

            // Generate's steps; Generate itself names WPF's MessageBox, which Mono cannot load.
            using (WordprocessingDocument package = new EmptyWordDocumentCreator(directory, "prehled.docx").Create())
            {
                MainDocumentPart mainPart = package.AddMainDocumentPart();
                mainPart.Document = new W.Document();
                // The styles part must exist before the extracted styles are appended. Each style
                // is cloned, because an Open XML element can belong to only one parent.
                SemanticCommentOverviewManager.AddStylesPartToPackage(mainPart);
                foreach (DocumentFormat.OpenXml.OpenXmlElement style in manager.ExtractStyles().ChildElements)
                {
                    mainPart.StyleDefinitionsPart.Styles.AppendChild(style.CloneNode(true));
                }

                W.Body body = mainPart.Document.AppendChild(new W.Body());
                // LoadData reads the document's comments, and TransferData writes them into the
                // body.
                MethodInfo loadData = typeof(SemanticCommentOverviewManager).GetMethod("LoadData", BindingFlags.NonPublic | BindingFlags.Instance);
                MethodInfo transferData = typeof(SemanticCommentOverviewManager).GetMethod("TransferData", BindingFlags.NonPublic | BindingFlags.Instance);
                transferData.Invoke(manager, new[] { body, loadData.Invoke(manager, new object[] { document }) });
                // The header text is the three strings joined without separators, as the assertion
                // below expects.
                SemanticCommentOverviewManager.ApplyHeader(mainPart, "Přehled komentářů - " + document.Name, "Autor", "1. 1. 2026");
            }

            // Reopened read-only from disk, so the checks see what was saved when the first
            // package was disposed.
            using (WordprocessingDocument package = WordprocessingDocument.Open(Path.Combine(directory, "prehled.docx"), false))
            {
                MainDocumentPart mainPart = package.MainDocumentPart;
                IEnumerable<string> paragraphs = mainPart.Document.Body.Elements<W.Paragraph>()
                    .Select(p => (p.ParagraphProperties?.ParagraphStyleId?.Val?.Value ?? "-") + ": " + p.InnerText);
                // Each type gets a Nadpis heading. Each of its comments gets a Podnadpis with the
                // commented text and its page, then a Normal line with the commented text and the
                // note. The second "Ad autor" comment stays under its type instead of following
                // Excerpce.
                Assert.Equal(new[]
                {
                    "Nadpis: Ad autor", "Podnadpis: alfa (12r)", "Normal: alfa : k autorovi", "Podnadpis: gama (13v)", "Normal: gama : znovu",
                    "Nadpis: Excerpce", "Podnadpis: beta (12r)", "Normal: beta : výpisek",
                }, paragraphs);
                Assert.Empty(mainPart.Document.Body.Descendants<W.Italic>());
                Assert.Contains(mainPart.StyleDefinitionsPart.Styles.Elements<W.Style>(), style => style.StyleId == "Nadpis");
                Assert.Equal("Přehled komentářů - " + document.Name + "Autor1. 1. 2026", mainPart.HeaderParts.Single().Header.InnerText);
            }

            Directory.Delete(directory, true);
        }
    }
}
