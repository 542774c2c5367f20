/*
 * Tests the eEdice2 storage pieces: ribbon visibility kept in a view-settings XML file, shortcut
 * commands saved through CommandRepository, static texts read from the shipped StaticTexts folder,
 * and custom document properties and settings held inside a Word document. xUnit makes a new
 * instance for every test and disposes it afterwards. The constructor gives each test its own
 * temporary directory, and Dispose removes it, so every writing test works on a private copy made
 * by Copy and never touches the shipped files. Each Word-based test starts its own application and
 * a blank document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Managers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.NewManagers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Providers;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Repositories;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util.SettingsModel;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.ResourceReaders;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.UI.Ribbon;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.VsTools;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public partial class Eedice2Tests : IDisposable
    {
        /// <summary>
        /// Manifest resource name of the ribbon template. DynamicRibbon looks it up in the assembly
        /// that holds RibbonVisibilityManager.
        /// </summary>
        internal const string RibbonXmlName = "Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Resources.TemplateRibbonDynamic.xml";
        /// <summary>
        /// Folder of shipped eEdice2 files next to the test assembly. Tests that write copy from
        /// here first; the static-texts test only reads, so it uses the folder directly.
        /// </summary>
        private static readonly string Shipped = Path.Combine(Path.GetDirectoryName(typeof(Eedice2Tests).Assembly.Location), "eEdice2");
        /// <summary>
        /// A GUID formatted with "N" (32 hex digits, no hyphens) makes the folder unique for each
        /// test instance, so repeated or parallel runs do not share files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "eEdice2Tests-" + Guid.NewGuid().ToString("N"));

        public Eedice2Tests() => Directory.CreateDirectory(m_dir);

        /// <summary>
        /// Deletes recursively, so every file copied during the test goes with the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>
        /// Returns a Uri because the context classes take one. File.Copy is called without
        /// overwrite, so copying the same shipped file twice in one test throws.
        /// </summary>
        private Uri Copy(string shippedFile)
        {
            var path = Path.Combine(m_dir, shippedFile);
            File.Copy(Path.Combine(Shipped, shippedFile), path);
            return new Uri(path);
        }

        /// <summary>
        /// Builds the whole chain anew on every call: context over the file, repository, and a
        /// styles provider from the dynamic ribbon XML. A fresh manager can only see what was
        /// written to the file, not what an earlier manager holds in memory.
        /// </summary>
        private static RibbonVisibilityManager VisibilityManager(Uri viewProps) =>
            new RibbonVisibilityManager(new ViewEntryRepository(new ViewEntryContext(viewProps)),
                new StandardRibbonStylesProvider(new DynamicRibbon(new TextResourceReader(), RibbonXmlName, typeof(RibbonVisibilityManager).Assembly)));

        /// <summary>
        /// In the shipped file every style entry starts checked, meaning shown. Unchecking two
        /// entries and saving must make a separately built manager report exactly those two as
        /// hidden.
        /// </summary>
        [Fact]
        public void HiddenRibbonElementsAreStoredInTheViewSettingsAndSurviveAReload()
        {
            var viewProps = Copy("ViewProps.xml");
            var manager = VisibilityManager(viewProps);
            var entries = manager.LoadRibbonStyles();
            Assert.All(entries, e => Assert.True(e.Checked));
            Assert.Equal("Znakové styly", entries.Single(e => e.Id == "Znak_poznamka").GroupName);
            Assert.Equal("Odstavcové styly", entries.Single(e => e.Id == "Odstavec_Vers").GroupName);
            entries.Single(e => e.Id == "Znak_poznamka").Checked = false;
            entries.Single(e => e.Id == "Bible").Checked = false;
            manager.SaveHiddenElements(entries);

            // Built over the same file, so the checks below see only what SaveHiddenElements
            // persisted.
            var reloaded = VisibilityManager(viewProps);
            Assert.True(reloaded.IsElementHidden("Znak_poznamka"));
            Assert.True(reloaded.IsElementHidden("Bible"));
            // An entry left checked must stay visible, which shows that saving does not hide every
            // entry.
            Assert.False(reloaded.IsElementHidden("Znak_pramen"));
            var reloadedEntries = reloaded.LoadRibbonStyles();
            // OrderBy makes the comparison independent of the order in which LoadRibbonStyles
            // returns its entries.
            Assert.Equal(new[] { "Bible", "Znak_poznamka" }, reloadedEntries.Where(e => !e.Checked).Select(e => e.Id).OrderBy(i => i));

            // Showing one of them again keeps the other hidden.
            reloadedEntries.Single(e => e.Id == "Bible").Checked = true;
            reloaded.SaveHiddenElements(reloadedEntries);
            Assert.False(VisibilityManager(viewProps).IsElementHidden("Bible"));
            Assert.True(VisibilityManager(viewProps).IsElementHidden("Znak_poznamka"));

            // View settings that may only be read (held open for reading alone) are still read.
            using (new FileStream(viewProps.LocalPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.True(VisibilityManager(viewProps).IsElementHidden("Znak_poznamka"));
        }

        /// <summary>
        /// The shipped shortcut file holds no commands. After one insert and Save, a second
        /// repository over the copy must read back that single command with all seven fields
        /// intact.
        /// </summary>
        [Fact]
        public void ShortcutCommandsAreSavedAndReadBackThroughTheRepository()
        {
            var shortcutProps = Copy("ShortcutProps.xml");
            var repository = new CommandRepository(new CommandContext(shortcutProps));
            // Precondition for the Single below: the copied file must start with no commands.
            Assert.Empty(repository.GetCommands());
            repository.InsertCommand(new Command { Type = "Pramen", Name = "pramen", Category = "Značkování", Tag = "pramen", ControlKey = 1, TriggerKey = 'P', Enabled = true });
            // Until Save runs, the inserted command lives only in this repository's memory; the
            // re-read below depends on it.
            repository.Save();

            // Single also shows that Save wrote the command once, not twice.
            var pramen = new CommandRepository(new CommandContext(shortcutProps)).GetCommands().Single();
            // The tuples compare all seven fields at once. TriggerKey is compared as an int, so
            // 'P' is cast to its character code.
            Assert.Equal(("Pramen", "pramen", "Značkování", "pramen", 1, (int)'P', true),
                (pramen.Type, pramen.Name, pramen.Category, pramen.Tag, pramen.ControlKey, pramen.TriggerKey, pramen.Enabled));
        }

        /// <summary>
        /// Reads the shipped folder in place, since nothing here writes.
        /// </summary>
        [Fact]
        public void StaticTextsAreReadWithTheirParagraphsAndRuns()
        {
            var repository = new StaticTextsRepository(new StaticTextsContext(new Uri(Path.Combine(Shipped, "StaticTexts"))));
            Assert.Contains("dedication_1", repository.GetTextIds());
            // An unknown id yields null rather than an exception.
            Assert.Null(repository.GetTextById("dedication_99"));

            var dedication = repository.GetTextById("dedication_1");
            Assert.Equal("grantová podpora", dedication.Label);
            Assert.Equal(2, dedication.Paragraphs.Count);
            // Runs keep their document order within a paragraph, and each run carries its own
            // name.
            Assert.Equal(new[] { "text", "kurziva", "text" }, dedication.Paragraphs[0].Runs.Select(r => r.Name));
            Assert.Equal("Elektronické edice starších textů", dedication.Paragraphs[0].Runs[1].Content);
            var link = dedication.Paragraphs[1].Runs[1];
            Assert.Equal(("stránkách projektu", "https://eedice.example/"), (link.Content, link.Uri));
            // Only link runs carry a Uri; plain runs return null, so callers must check it.
            Assert.Null(dedication.Paragraphs[1].Runs[0].Uri);

            // A text that may only be read (held open for reading alone) is still loaded.
            using (new FileStream(Path.Combine(Shipped, "StaticTexts", "dedication_1.xml"), FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.Contains("dedication_1", new StaticTextsRepository(new StaticTextsContext(new Uri(Path.Combine(Shipped, "StaticTexts")))).GetTextIds());
        }

        /// <summary>
        /// The lifecycle of one property on a blank document: Exist reports false, Get throws
        /// KeyNotFoundException, and Update returns false without creating the property. Only Add
        /// creates it; after that, Update returns true and Get returns both the value and the type.
        /// </summary>
        [Fact]
        public void CustomDocumentPropertyIsAddedUpdatedAndReadBack()
        {
            var document = new Microsoft.Office.Interop.Word.Application().Documents.Add();
            Assert.False(DocumentCustomPropertyTools.Exist(document, "NextPagination"));
            Assert.Throws<KeyNotFoundException>(() => DocumentCustomPropertyTools.Get(document, "NextPagination"));
            Assert.False(DocumentCustomPropertyTools.Update(document, MsoDocProperties.msoPropertyTypeString, "NextPagination", "1r|2"));
            // Confirms that the failed Update created nothing.
            Assert.False(DocumentCustomPropertyTools.Exist(document, "NextPagination"));

            DocumentCustomPropertyTools.Add(document, MsoDocProperties.msoPropertyTypeString, "NextPagination", "1r|2");
            // Overwrites the value "1r|2" given to Add with "2v|2".
            Assert.True(DocumentCustomPropertyTools.Update(document, MsoDocProperties.msoPropertyTypeString, "NextPagination", "2v|2"));

            Assert.True(DocumentCustomPropertyTools.Exist(document, "NextPagination"));
            var pagination = DocumentCustomPropertyTools.Get(document, "NextPagination");
            Assert.Equal(("2v|2", MsoDocProperties.msoPropertyTypeString), ((string)pagination.Value, pagination.Type));
        }

        /// <summary>
        /// CustomSettingsManager keeps its values in a custom XML part. Two saves must leave
        /// exactly one part, and a second SettingsManager must read the latest values.
        /// </summary>
        [Fact]
        public void PaginationAndBibleSettingsWrittenThroughSettingsManagerAreReadByANewOne()
        {
            var document = new Microsoft.Office.Interop.Word.Application().Documents.Add();
            var settings = new SettingsManager(document).CustomSettingsManager;
            // A blank document has no stored BibleBookIndex, so GetValue returns null.
            Assert.Null(settings.GetValue("BibleBookIndex", null));
            settings.SetValue("BibleBookIndex", "3", null);
            settings.SetValue("PaginationValue", "12v", null);
            settings.SaveData();
            settings.SetValue("BibleBookIndex", "4", null);
            // This second save must replace the stored part rather than add another; the part
            // count below checks that.
            settings.SaveData();

            var reloaded = new SettingsManager(document).CustomSettingsManager;
            Assert.Equal(("4", "12v"), (reloaded.GetValue("BibleBookIndex", null), reloaded.GetValue("PaginationValue", null)));
            Assert.Equal(1, document.CustomXMLParts.Count);
        }
    }
}
