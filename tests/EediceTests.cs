/*
 * Tests the older eEdice resources and Word helpers. A ResourceManager built once from three
 * embedded XML resources supplies Bible metadata, the style-name map and the semantic comment
 * items to the tests that read it. Other tests cover the image reader, copying template styles
 * into a Word document, CheckingValuesManager, and CustomSettingsManager saving into a document
 * that holds two parts in the same namespace.
 */
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Bradavex.Welrodor.Editing.eEdice.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.Core;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.NewManagers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public class EediceTests
    {
        /// <summary>
        /// Both parts in the last test use this namespace, so the manager cannot pick its own part
        /// by namespace and must go by part id.
        /// </summary>
        private const string SettingsNamespace = "http://settings.example/schemas/e-edition/settings";

        /// <summary>
        /// Built once and shared by every test; the tests only read from it.
        /// </summary>
        private static readonly ResourceManager Resources;

        /// <summary>
        /// Runs before the first instance is created, so the assembly is loaded before
        /// Factory.Create reads its resources and before any test looks the assembly up by name.
        /// </summary>
        static EediceTests()
        {
            // Word finds the assembly by name in the add-in folder; the test runner's base folder is its own.
            Assembly.ReflectionOnlyLoadFrom(typeof(StyleManager).Assembly.Location);
            // The resource names TemplateRibbon passes.
            Resources = ResourceManager.Factory.Create("Bradavex.Welrodor.Editing.eEdice",
                "Resources.eEdice.resources.styles.xml",
                "Resources.eEdice.resources.semantic-comment-items.xml",
                "Resources.eEdice.bible.books.metadata.xml");
        }

        [Fact]
        public void BibleStructureLoadsBooksChaptersAndVersesFromTheAssembly()
        {
            var books = Resources.BibleMetadataManager.BibleStructure.Books;

            // The metadata holds 73 books. The first has 50 chapters, and its first chapter has 31
            // verses.
            Assert.Equal(73, books.Count);
            Assert.Equal("Gn", books[0].Label);
            Assert.Equal("Liber Genesis", books[0].Screentip);
            Assert.Equal(50, books[0].Chapters.Count);
            Assert.Equal(31, books[0].Chapters[0].Verses.Count);
            var psalms = books.Single(b => b.Label == "Ž");
            // Chapters is a zero-based list, so index 117 is the chapter labelled "118". Its last
            // verse carries both the label "176" and the Number 176.
            Assert.Equal("118", psalms.Chapters[117].Label);
            Assert.Equal("176", psalms.Chapters[117].Verses.Last().Label);
            Assert.Equal(176, psalms.Chapters[117].Verses.Last().Number);
            var john = books.Single(b => b.Label == "J");
            // The supertip opens with a testament line ended by CRLF, followed by further text.
            Assert.StartsWith("Nový zákon\r\n", john.Supertip);
            Assert.Equal(36, john.Chapters[2].Verses.Count);
            Assert.StartsWith("Starý zákon (deuterokanonická kniha)", books.Single(b => b.Label == "Tob").Supertip);
        }

        [Fact]
        public void StyleManagerTranslatesUiAndWordNames()
        {
            var styles = Resources.StyleManager;

            // GetWordName maps a UI name to a Word name, and GetUiName maps back. The round trip
            // on bible_cislo_verse must return its input.
            Assert.Equal("poznamka", styles.GetWordName("Poznámka"));
            Assert.Equal("Poznámka", styles.GetUiName("poznamka"));
            Assert.Equal("bible_cislo_verse", styles.GetWordName(styles.GetUiName("bible_cislo_verse")));
            // The selection's Word name passed to GetWordName comes back unchanged (TemplateRibbon's pressed state).
            Assert.Equal("poznamka", styles.GetWordName("poznamka"));
            Assert.Equal("standardní písmo", styles.GetWordName("Standardní písmo odstavce"));
        }

        [Fact]
        public void SemanticCommentItemsHaveADefaultAndAreFoundById()
        {
            var items = Resources.SemanticCommentItemManager;

            // Label and UiName are separate values for the same item and differ here in case.
            Assert.Equal("ad-volne", items.GetDefaultItem().Id);
            var author = items.GetSemanticCommentItemById("ad-author");
            Assert.Equal("Ad autor", author.Label);
            Assert.Equal("ad autor", author.UiName);
            Assert.Null(items.GetSemanticCommentItemById("ad-neznamy"));
            // The resource yields seven names.
            Assert.Equal(7, items.GetNames().Count);
        }

        [Fact]
        public void RibbonImageLoadsByTheNameTheRibbonBuilds()
        {
            // The name is the assembly name plus ".Resources." plus the file name.
            // ReflectionOnlyLoad by name only succeeds because the static constructor already
            // loaded the assembly from its file location.
            var image = new ImageResourceReader().Read("Bradavex.Welrodor.Editing.eEdice.Resources.checkStyle.png",
                Assembly.ReflectionOnlyLoad("Bradavex.Welrodor.Editing.eEdice"));

            // A width of 32 shows that the PNG was decoded into an image.
            Assert.Equal(32, image.Width);
        }

        [Fact]
        public void ReplaceStyleDefinitionsCopiesTheImprintedTemplateStyles()
        {
            var application = new Application();
            var document = application.Documents.Add();
            // Precondition: a blank document does not yet have the "poznamka" style.
            Assert.DoesNotContain(document.Styles.Cast<Style>(), s => s.NameLocal == "poznamka");

            WordApplication.Create(application).ReplaceStyleDefinitions("imprinted");

            var styles = document.Styles.Cast<Style>().ToList();
            // The replaced definitions bring styles of both kinds: poznamka as a character style
            // and Edicni_komentar as a paragraph style.
            Assert.Equal(WdStyleType.wdStyleTypeCharacter, styles.Single(s => s.NameLocal == "poznamka").Type);
            Assert.Equal(WdStyleType.wdStyleTypeParagraph, styles.Single(s => s.NameLocal == "Edicni_komentar").Type);
        }

        [Fact]
        public void CheckingValuesListTheNamesOfTheGroupOfThatType()
        {
            var manager = new CheckingValuesManager("Bradavex.Welrodor.Editing.eEdice", "Resources.eEdice.resources.styles.xml");
            // LoadResources must run before GetValues, which reads the loaded styles resource.
            manager.LoadResources();

            Assert.Equal("Hypertextový odkaz", manager.GetValues("character").First());
            // A type with no group gives an empty list, not null.
            Assert.Empty(manager.GetValues("table"));
        }

        [Fact]
        public void SavingReplacesThePartFoundByIdAndLeavesOthersInTheNamespace()
        {
            var document = new Application().Documents.Add();
            // Two parts in the same namespace with different values. Only the second one's Id is
            // given to the manager.
            var other = document.CustomXMLParts.Add($"<settings xmlns=\"{SettingsNamespace}\"><setting name=\"a\">1</setting></settings>");
            var own = document.CustomXMLParts.Add($"<settings xmlns=\"{SettingsNamespace}\"><setting name=\"a\">2</setting></settings>");
            var manager = new CustomSettingsManager(document, own.Id);
            // LoadData reads "2", so it picked the part by id, not the first part in the
            // namespace.
            manager.LoadData();
            Assert.Equal("2", manager.GetValue("a"));

            manager.SetValue("a", "3", null);
            manager.SaveData();

            // CustomXMLParts is indexed from 1, hence Range(1, Count). Root.Value is the text of
            // the single setting. The expected pair shows the other part kept "1" and the own part
            // now holds "3".
            var values = Enumerable.Range(1, document.CustomXMLParts.Count)
                .Select(i => XDocument.Parse(document.CustomXMLParts[i].DocumentElement.XML).Root.Value)
                .ToList();
            Assert.Equal(new[] { "1", "3" }, values);
        }
    }
}
