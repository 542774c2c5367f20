/*
 * Tests the Korektury add-in. TypingErrorService gathers misspelled words from a Word document,
 * with spelling judged against a temporary custom dictionary. ExportService writes such a list to
 * a text file. Other tests check that the ribbon XML's callbacks resolve to methods on the ribbon,
 * and that background update checks follow the snooze kept in the registry. The ProgressBar stub
 * records progress calls for comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bradavex.Welrodor.MsWord.AddIn.Korektury;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Model;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.Service.Implementation;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.UserControl.Util;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.ViewModel;
using Bradavex.Welrodor.MsWord.AddIn.Korektury.WindowsRegistry;
using Ribbon = Bradavex.Welrodor.MsWord.AddIn.Korektury.Ribbon.Ribbon;
using Registry = Microsoft.Win32.Registry;
using RegistryHive = Microsoft.Win32.RegistryHive;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    public class KorekturyTests
    {
        /// <summary>
        /// Records each call as text, so both the order and the values passed can be asserted.
        /// </summary>
        private class ProgressBar : IProgressBarEnabled
        {
            public readonly List<string> Calls = new List<string>();
            public void PrepareProgressBar(int maxValue) => Calls.Add("prepare " + maxValue);
            public void UpdateProgressBar(double currentValue) => Calls.Add("update " + currentValue);
            public void FinishProgressBar() => Calls.Add("finish");
        }

        /// <summary>A document whose known words are those of a custom dictionary; the rest are typing errors.</summary>
        private static Document Document(string text)
        {
            var application = new Application();
            // Every call writes the same path, and WriteAllLines overwrites it with the same six
            // words.
            var dictionary = Path.Combine(Path.GetTempPath(), "KorekturyTests.dic");
            File.WriteAllLines(dictionary, new[] { "je", "a", "slovo", "chyba", "Praha", "v" });
            application.CustomDictionaries.Add(dictionary);
            var document = application.Documents.Add();
            document.Content.Text = text;
            return document;
        }

        /// <summary>
        /// Formats occurrences as "start-end" pairs separated by spaces. The end is exclusive,
        /// matching document.Range.
        /// </summary>
        private static string Positions(TypingError error) => string.Join(" ", error.Occurences.Select(o => o.Start + "-" + o.End));

        [Fact]
        public void TypingErrorsAreGroupedByWordWithEveryOccurenceAndProgress()
        {
            //                         0         1         2         3         4
            //                         0123456789012345678901234567890123456789012345
            var document = Document("Chiba je chiba v Praze. Slovoo a CHIBA 12.");
            var progress = new ProgressBar();

            // Ordered by Id so the checks do not depend on the order the service returns errors
            // in.
            var errors = new TypingErrorService().GetTypingErrors(document, new TypingErrorViewModel(), progress)
                .OrderBy(e => e.Id).ToList();

            // By default case is ignored: "Chiba", "chiba" and "CHIBA" form one group under the
            // first spelling. Dictionary words and the number 12 are not reported, while "Slovoo"
            // is, since only "slovo" is listed.
            Assert.Equal(new[] { "Chiba", "Praze", "Slovoo" }, errors.Select(e => e.Word));
            Assert.Equal(new[] { 3, 1, 1 }, errors.Select(e => e.Count));
            // Offsets from the ruler above: the three variants sit at 0-5, 9-14 and 33-38.
            Assert.Equal("0-5 9-14 33-38", Positions(errors[0]));
            Assert.Equal("chiba", document.Range(errors[0].Occurences[1].Start, errors[0].Occurences[1].End).Text);
            // The maximum is 5, the number of misspelled occurrences here (3 + 1 + 1). One update
            // per occurrence follows, then finish.
            Assert.Equal(new[] { "prepare 5", "update 1", "update 2", "update 3", "update 4", "update 5", "finish" }, progress.Calls);
        }

        [Fact]
        public void TypingErrorOptionsChooseCaseAndFootnotes()
        {
            var document = Document("Chiba je chiba.");
            document.Footnotes.Add(document.Range(5, 5), Text: "Poznamka je chiba.");
            var options = new TypingErrorViewModel { CaseSensitive = true, IncludeFootnotes = true };

            var errors = new TypingErrorService().GetTypingErrors(document, options, new ProgressBar());

            // CaseSensitive splits "Chiba" from "chiba". IncludeFootnotes adds the footnote's
            // words: its "chiba" joins the body's lowercase group, giving 2, and "Poznamka" counts
            // once.
            Assert.Equal(new[] { "Chiba 1", "chiba 2", "Poznamka 1" }, errors.Select(e => e.Word + " " + e.Count));
        }
        /// <summary>
        /// Builds a TypingError with one occurrence for each start, ending at start plus the word's
        /// length.
        /// </summary>
        private static TypingError Error(int id, string word, params int[] starts)
        {
            var error = new TypingError(id, word);
            foreach (var start in starts)
                error.Occurences.Add(new Occurence(start, start + word.Length));
            return error;
        }

        [Fact]
        public void ExportWritesTheListAndRefusesAnExistingFile()
        {
            var directory = Path.Combine(Path.GetTempPath(), "KorekturyTests-" + Guid.NewGuid());
            Directory.CreateDirectory(directory);
            try
            {
                var errors = new List<TypingError> { Error(1, "slovoo", 0, 20), Error(2, "chiba", 10) };
                var plain = new ExportViewModel { Directory = directory, FileName = "a_Preklepy.txt" };

                // Writes one line per error, word then tab then occurrence count, in list order.
                Assert.True(new ExportService().Export(plain, errors));
                Assert.Equal(new[] { "slovoo\t2", "chiba\t1" }, File.ReadAllLines(Path.Combine(directory, "a_Preklepy.txt")));

                // A second export to the same file returns false and leaves the first file's two
                // lines untouched.
                Assert.False(new ExportService().Export(plain, new List<TypingError>()));
                Assert.Equal(2, File.ReadAllLines(Path.Combine(directory, "a_Preklepy.txt")).Length);
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void TheStartGivesTheRibbonWhoseXmlNamesItsCallbacks()
        {
            var ribbon = new ThisAddIn(new Application()).CreateRibbonExtensibilityObject();
            var xml = XDocument.Parse(ribbon.GetCustomUI("Microsoft.Word.Document"));

            // Every attribute whose name starts with "on" counts as a callback, and the XML must
            // hold four of them.
            var callbacks = xml.Descendants().SelectMany(e => e.Attributes()).Where(a => a.Name.LocalName.StartsWith("on")).ToList();
            Assert.Equal(4, callbacks.Count);
            foreach (var callback in callbacks)
            {
                // onLoad callbacks take an IRibbonUI, the others an IRibbonControl. GetMethod with
                // these parameter types finds only public methods with that exact signature.
                var parameter = callback.Name.LocalName == "onLoad" ? typeof(IRibbonUI) : typeof(IRibbonControl);
                Assert.NotNull(ribbon.GetType().GetMethod(callback.Value, new[] { parameter }));
            }
        }

        [Fact]
        public void SnoozeWrittenByTheUpdateDialogPostponesTheBackgroundCheckForAWeek()
        {
            var key = RegistryKey.Create(RegistryHive.CurrentUser, Ribbon.REGISTRY_KEY_PATH);
            var ribbon = new Ribbon(new Application(), new RegistryReaderService());
            // Written with DateTime.ToString, which uses the current culture's format.
            var snoozed = DateTime.Now;
            try
            {
                Registry.SetValue(key.FullKey, "BackgroundUpdateSnooze", snoozed.ToString());
                Registry.SetValue(key.FullKey, "BackgroundUpdate", "snooze");
                // Six days after the snooze the check is not due; seven days and a minute after,
                // it is.
                Assert.False(ribbon.IsBackgroundCheckDue(snoozed.AddDays(6)));
                Assert.True(ribbon.IsBackgroundCheckDue(snoozed.AddDays(7).AddMinutes(1)));

                Registry.SetValue(key.FullKey, "BackgroundUpdate", "disabled");
                // "disabled" blocks the check even a year later.
                Assert.False(ribbon.IsBackgroundCheckDue(snoozed.AddYears(1)));

                Registry.SetValue(key.FullKey, "BackgroundUpdateSnooze", string.Empty);
                Registry.SetValue(key.FullKey, "BackgroundUpdate", string.Empty);
                // With both values empty, the check is due at once.
                Assert.True(ribbon.IsBackgroundCheckDue(snoozed));
            }
            finally
            {
                // Clears BackgroundUpdate so later runs are neither snoozed nor disabled; the
                // snooze timestamp stays in the registry.
                Registry.SetValue(key.FullKey, "BackgroundUpdate", string.Empty);
            }
        }
    }
}
