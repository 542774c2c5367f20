/*
 * Tests the Word core layer against a live Word Application. The Word helper opens a new document,
 * optionally from a template, adds a character style "kurziva" and a paragraph style "Nadpis",
 * sets the text, and wraps the application in WordApplication. The tests cover applying styles to
 * the selection, to the caret and to explicit ranges; inserting text, styled runs with hyperlinks
 * and semantic comments; selecting a style run; trimming blanks; sorting; template detection; the
 * comments pane; and the dynamic ribbon XML. ClosingMessageBoxes lets code that shows message
 * boxes run without anyone at the keyboard.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core.TextModification;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Exceptions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Extensions;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Models;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Template;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Ribbon;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Util;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Xunit;
using Forms = System.Windows.Forms;

namespace Bradavex.Welrodor.Tests
{
    public class WordCoreTests
    {
        private static WordApplication Word(string text, out Document document, string template = null)
        {
            var application = new Application();
            // Each call starts a new Application. A null template gives Documents.Add its default,
            // and positions used in the tests are zero-based character offsets into the set text.
            document = application.Documents.Add(template);
            document.Styles.Add("kurziva", WdStyleType.wdStyleTypeCharacter);
            document.Styles.Add("Nadpis", WdStyleType.wdStyleTypeParagraph);
            document.Content.Text = text;
            return WordApplication.Create(application);
        }

        /// <summary>
        /// Returns the local name of the range's character style. The tests expect null for a range
        /// that spans more than one style, as in the span from 0 to 4.
        /// </summary>
        private static string CharacterStyle(Document document, int start, int end) => ((Style)document.Range(start, end).CharacterStyle)?.NameLocal;

        /// <summary>Runs the action and closes every message box it shows; returns their captions.</summary>
        internal static List<string> ClosingMessageBoxes(Action action)
        {
            var texts = new List<string>();
            // A Windows Forms timer ticks on the calling thread's message loop, so it fires while
            // the action is pumping messages, for instance while a modal box is open. Disposing
            // the timer at the end of the using block stops it.
            using (var timer = new Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // OpenForms is copied with ToList before any form is closed, because closing a
                    // form changes that collection.
                    foreach (var form in Forms.Application.OpenForms.Cast<Forms.Form>().ToList())
                    {
                        texts.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        [Fact]
        public void CharacterStyleGoesToTheSelectionOrBeforeTheCaret()
        {
            var word = Word("Jan Hus kázal", out var document);
            bool raised = false;
            word.OnSelectionChanged += selection => raised = true;

            // In "Jan Hus kázal", the span 4–7 is "Hus". A caret at 2 is an empty selection, so
            // the style goes on the character before it, the span 1–2 ("a"), while the span 0–1
            // keeps the default.
            document.Range(4, 7).Select();
            word.ApplyStyle("kurziva");
            document.Range(2, 2).Select();
            word.ApplyStyle("kurziva");

            Assert.Equal("kurziva", CharacterStyle(document, 4, 7));
            Assert.Equal("kurziva", CharacterStyle(document, 1, 2));
            Assert.Equal("Standardní písmo odstavce", CharacterStyle(document, 0, 1));
            Assert.Null(CharacterStyle(document, 0, 4));
            // The handler is attached before any selection changes, so it must have been raised
            // during the selects or style calls, and IsSelectionChanged must be set as well.
            Assert.True(raised && word.IsSelectionChanged);
        }

        [Fact]
        public void ParagraphStyleGoesToEveryParagraphOfTheSelection()
        {
            var word = Word("První\rDruhý\rTřetí", out var document);
            // In "První\rDruhý\rTřetí", the span 2–8 starts in the first paragraph and ends in the
            // second, so those two get Nadpis and the third keeps Normální.
            document.Range(2, 8).Select();

            word.ApplyStyle("Nadpis");

            Assert.Equal(new[] { "Nadpis", "Nadpis", "Normální" }, document.Paragraphs.Cast<Paragraph>().Select(p => ((Style)p.get_Style()).NameLocal));
            Assert.Equal("Nadpis", word.GetSelectionRangeInfo().ParagraphStyleName);
            // The span 0–14 covers paragraphs with two different styles, so no single paragraph
            // style name is reported.
            Assert.Null(RangeInfoOf(document, 0, 14).ParagraphStyleName);
        }

        private static Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers.RangeInfo RangeInfoOf(Document document, int start, int end) =>
            Bradavex.Welrodor.Editing.TextProcessor.MsWord.Helpers.RangeInfo.GetInfo(document.Range(start, end));

        [Fact]
        public void StylingStylesItsRangeAndRefusesAProtectedOne()
        {
            var word = Word("Jan Hus kázal", out var document);
            document.Range(8, 8).Select();
            var styling = new Styling(word);

            // The caret is at 8, but Styling styles the explicit span 0–3 ("Jan") and leaves the
            // rest with the default.
            styling.ApplyStyle("kurziva", document.Range(0, 3));
            Assert.Equal("kurziva", CharacterStyle(document, 0, 3));
            Assert.Equal("Standardní písmo odstavce", CharacterStyle(document, 3, 13));

            document.Sections[1].ProtectedForForms = true;
            // The Throws assertion runs inside ClosingMessageBoxes so that the single box
            // captioned "Nastav styl" is closed while the call waits on it; the text after the
            // span stays unstyled, so nothing was applied.
            var shown = ClosingMessageBoxes(() => Assert.Throws<SelectionProtectedException>(() => styling.ApplyStyle("kurziva", document.Range(4, 7))));
            Assert.Equal(new[] { "Nastav styl" }, shown);
            Assert.Equal("Standardní písmo odstavce", CharacterStyle(document, 3, 13));
        }

        [Fact]
        public void TextAndAStyledRunWithHyperlinkAreInsertedAtTheCaret()
        {
            var word = Word("Viz .", out var document);
            document.Range(4, 4).Select();
            var inserting = Inserting.Factory.Create(word);

            // Insert returns the inserted range. The 7 characters of "Bible: " go in at the caret
            // at 4, moving it to 11, so "J 3,16" then takes 11–17 and the caret ends at 17, just
            // before the period.
            Assert.Equal("Bible: ", inserting.Insert("Bible: ").Text);
            inserting.Insert(new FormattedText("J 3,16", "kurziva", "https://bible.example/J/3/16"));

            Assert.Equal("Viz Bible: J 3,16.\r", document.Content.Text);
            Assert.Equal("kurziva", CharacterStyle(document, 11, 17));
            Assert.Equal("Standardní písmo odstavce", CharacterStyle(document, 0, 11));
            var hyperlink = document.Hyperlinks.Cast<Hyperlink>().Single();
            Assert.Equal(("J 3,16", "https://bible.example/J/3/16"), (hyperlink.Range.Text, hyperlink.Address));
            Assert.Equal((17, 17), (word.Selection.Start, word.Selection.End));
        }

        [Fact]
        public void SemanticCommentCopiesTheSelectionAndTheDocumentStaysProtected()
        {
            var word = Word("Text o bibli.  Dál.", out var document);
            document.Protect(WdProtectionType.wdAllowOnlyReading, false, "");
            // The span 7–15 is "bibli." plus two blanks, while the comment's scope is only
            // "bibli.", so trailing blanks are left out of the scope.
            document.Range(7, 15).Select();
            var item = new SemanticCommentItem { Id = "ad-bible", Label = "Ad bible", CopySelection = true };

            IInsertCommentsAndContentControls inserting = Inserting.Factory.Create(word);
            inserting.InsertSemanticComment(item);

            var comment = document.Comments[1];
            Assert.Equal(("bibli.", "Ad bible", "Ad bible "), (comment.Scope.Text, comment.Author, comment.Initial));
            Assert.Equal("bibli.\r", comment.Range.Text);
            var copy = comment.Range.ContentControls.Cast<ContentControl>().Single();
            // The copy inside the comment is a content control tagged SEMANTIC_COMMENT, locked
            // against both editing and deletion; an Italic value of -1 is Word's true.
            Assert.Equal(("SEMANTIC_COMMENT", "bibli.", true, true), (copy.Tag, copy.Range.Text, copy.LockContents, copy.LockContentControl));
            Assert.Equal(-1, copy.Range.Font.Italic);
            // The document was read-only before the insert and must still be read-only afterwards,
            // with its text unchanged.
            Assert.Equal(WdProtectionType.wdAllowOnlyReading, document.ProtectionType);
            Assert.Equal("Text o bibli.  Dál.\r", document.Content.Text);

            // The caret inside the commented passage: an empty range's Text is null, as in Word.
            document.Range(9, 9).Select();
            inserting.InsertSemanticComment(item);
            // A caret at 9 sits inside "bibli.", and the comment is anchored to that empty point
            // rather than to a span.
            Assert.Equal((9, 9), (document.Comments[2].Scope.Start, document.Comments[2].Scope.End));

            // Comment-only protection is left in place, so it is not set again.
            word = Word("Text o bibli.", out document);
            document.Protect(WdProtectionType.wdAllowOnlyComments, false, "");
            // In "Text o bibli." the span 7–12 is "bibli"; the comment goes in and the protection
            // type stays wdAllowOnlyComments.
            document.Range(7, 12).Select();
            Inserting.Factory.Create(word).InsertSemanticComment(item);
            Assert.Equal(("bibli", WdProtectionType.wdAllowOnlyComments), (document.Comments[1].Scope.Text, document.ProtectionType));
        }

        [Fact]
        public void CurrentStyleRunIsSelected()
        {
            var word = Word("Jan Hus kázal", out var document);
            document.Range(0, 3).set_Style("kurziva");
            document.Range(4, 7).set_Style("kurziva");

            document.Range(2, 2).Select();
            // The blank at 3 has no kurziva style, so a caret at 2 selects only the styled run
            // "Jan", and a caret at 5 selects only "Hus".
            new Styling(word).SelectCurrentStyle();
            Assert.Equal("Jan", word.Selection.Text);

            document.Range(5, 5).Select();
            new Styling(word).SelectCurrentStyle();
            Assert.Equal("Hus", word.Selection.Text);

            word = Word("Obyčejný dokument.", out document);
            document.Range(1, 8).set_Style("kurziva");
            // The styled span 1–8 is "byčejný", and the selection stops at exactly that run on
            // both sides.
            document.Range(4, 4).Select();
            new Styling(word).SelectCurrentStyle();
            Assert.Equal("byčejný", word.Selection.Text);

            // Only blanks before the caret: the walk back stops at the document's start.
            word = Word("  Hus", out document);
            document.Range(2, 5).set_Style("kurziva");
            // The caret at 1 is in unstyled blanks, so the selected run is 0–2 and does not reach
            // the styled "Hus".
            document.Range(1, 1).Select();
            new Styling(word).SelectCurrentStyle();
            Assert.Equal("  ", word.Selection.Text);
        }

        [Fact]
        public void RangesLoseTheirBlanksDownToNothing()
        {
            Word("  Hus", out var document);
            // Trimming "  Hus" from the start leaves "Hus". A span of blanks only, 0–2, collapses
            // to an empty range from either end, and its Text is null.
            Assert.Equal("Hus", document.Range(0, 5).RemoveLeadingWhitespace().Text);
            Assert.Null(document.Range(0, 2).RemoveLeadingWhitespace().Text);
            Assert.Null(document.Range(0, 2).RemoveTrailingWhitespace().Text);
        }

        [Fact]
        public void SortMovesEqualItemsIntoOrder()
        {
            var items = new ObservableCollection<string> { "a", "b", "b", "a" };
            // Sort is called on an ObservableCollection with duplicates: "a", "b", "b", "a" must
            // end up as "a", "a", "b", "b".
            items.Sort();
            Assert.Equal(new[] { "a", "a", "b", "b" }, items);
        }

        [Fact]
        public void TemplateCheckerTellsEdiceDocuments()
        {
            var checker = new TemplateChecker();
            Word("Text", out var fromTemplate, "eEdice.dotx");
            Word("Text", out var withBible);
            ((DocumentProperties)withBible.CustomDocumentProperties).Add("NextBible", false, MsoDocProperties.msoPropertyTypeString, "0|0|0");
            Word("Text", out var other);

            Assert.True(checker.HasTemplate(fromTemplate, "eEdice.dotx"));
            Assert.True(checker.HasTemplate(withBible, "eEdice.dotx"));
            // A document with neither the template nor the property is not recognised.
            Assert.False(checker.HasTemplate(other, "eEdice.dotx"));
        }

        [Fact]
        public void CommentsPaneIsShownOnlyWithCommentsAndHidden()
        {
            var word = Word("Text", out var document);
            var view = document.ActiveWindow.View;
            var pane = SpecialPane.Factory.Create(word);

            pane.ShowHorizontalCommentsPane();
            // With no comments in the document, asking for the comments pane leaves the window
            // with a single pane.
            Assert.Equal(1, document.ActiveWindow.Panes.Count);

            document.Comments.Add(document.Range(0, 4));
            pane.ShowHorizontalCommentsPane();
            // After one comment is added, the same call opens a second pane whose SplitSpecial is
            // the comments pane.
            Assert.Equal(WdSpecialPane.wdPaneComments, document.ActiveWindow.Panes[2].View.SplitSpecial);

            pane.HideSemanticComments();
            // The view was captured before the pane changes; hiding turns off
            // ShowRevisionsAndComments and brings the window back to one pane.
            Assert.Equal((false, 1), (view.ShowRevisionsAndComments, document.ActiveWindow.Panes.Count));
        }

        [Fact]
        public void DynamicRibbonGivesTheShippedXmlAndNothingForAMissingId()
        {
            // The XML is read as a text resource named by Eedice2Tests.RibbonXmlName from the
            // assembly that contains RibbonVisibilityManager.
            var ribbon = new DynamicRibbon(new TextResourceReader(), Eedice2Tests.RibbonXmlName,
                typeof(Editing.TextProcessor.MsWord.eEdice2.NewManagers.RibbonVisibilityManager).Assembly);

            Assert.Contains("<customUI", ribbon.GetRibbonXml());
            // An id that does not exist in the XML gives an empty string rather than null.
            Assert.Equal(string.Empty, ribbon.GetXmlElementById("Chybi"));
        }
    }
}
