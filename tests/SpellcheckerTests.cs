/*
 * Tests the spellchecker add-in's ribbon toggle end to end. The test points registry values at a
 * SessionRestorer executable next to the test assembly and at a lexicon file, opens two documents
 * in Word, starts the add-in and presses the ribbon button. The first press is expected to write
 * the ribbon's LexiconPath into the registry, close every document, and have the restorer write a
 * report listing the paths it reopened. The second press uses a restorer that cannot start, and is
 * expected to clear the value while Word keeps its document.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker;
using Bradavex.Welrodor.MsWord.AddIn.Spellchecker.Util;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using Xunit;
using RegistryKey = Bradavex.Welrodor.MsWord.AddIn.Spellchecker.WindowsRegistry.RegistryKey;

namespace Bradavex.Welrodor.Tests
{
    public class SpellcheckerTests
    {
        [Fact]
        public void ToggleSwitchesLexiconAndRestartsWordWithItsDocumentsThroughSessionRestorer()
        {
            var folder = Path.GetDirectoryName(typeof(SpellcheckerTests).Assembly.Location);
            var report = Path.Combine(folder, "SessionRestorer.txt");
            // The previous report is deleted so that the polling loop below only sees a file
            // written in this run; File.Delete does not throw when the file is missing.
            File.Delete(report);
            var restorerKey = RegistryKey.Create(AppSettings.DEFAULT_REGISTRY_HIVE, AppSettings.SESSION_RESTORER_REGISTRY_KEY);
            Registry.SetValue(restorerKey.FullKey, AppSettings.SESSION_REGISTRY_VALUE_NAME, Path.Combine(folder, "SessionRestorer.exe"));
            var lexiconKey = RegistryKey.Create(AppSettings.DEFAULT_REGISTRY_HIVE, AppSettings.LEXICO_REGISTRY_KEY);
            // The value starts as a path different from LexiconPath, so the button must begin
            // unpressed.
            Registry.SetValue(lexiconKey.FullKey, AppSettings.LEXICO_REGISTRY_VALUE_NAME, @"C:\jiny\slovnik.lex");

            var application = new Application();
            var paths = new[] { "Edice 1.txt", "Edice 2.txt" }.Select(name => Path.Combine(Path.GetTempPath(), name)).ToArray();
            foreach (var path in paths)
            {
                File.WriteAllText(path, "Slovo");
                application.Documents.Open(path);
            }
            var addIn = new ThisAddIn(application);
            addIn.Startup();
            var ribbon = (MsWord.AddIn.Spellchecker.Ribbon.Ribbon)addIn.CreateRibbonExtensibilityObject();
            var control = new RibbonControl("StaroceskySpellchecker");
            // Across the test, the pressed state follows the registry value: it is true only after
            // the value equals LexiconPath.
            Assert.False(ribbon.StaroceskySpellcheckerGetPressed_Callback(control));

            ribbon.StaroceskySpellchecker_Callback(control, true);
            Assert.Equal(MsWord.AddIn.Spellchecker.Ribbon.Ribbon.LexiconPath, Registry.GetValue(lexiconKey.FullKey, AppSettings.LEXICO_REGISTRY_VALUE_NAME, null));
            Assert.True(ribbon.StaroceskySpellcheckerGetPressed_Callback(control));
            // The document count is already 0 when the callback returns, so Word closes the
            // documents before the restorer runs in its own process.
            Assert.Equal(0, application.Documents.Count);
            // The loop polls for at most 600 × 100 ms = 60 s; the report must then list both paths
            // in the order they were opened, followed by "END".
            for (var i = 0; i < 600 && !File.Exists(report); i++)
                Thread.Sleep(100);
            Assert.Equal(paths.Concat(new[] { "END" }), File.ReadAllLines(report));

            // A restorer that cannot be started: the lexicon is switched and Word stays open.
            Registry.SetValue(restorerKey.FullKey, AppSettings.SESSION_REGISTRY_VALUE_NAME, Path.Combine(folder, "Chybi.exe"));
            application.Documents.Open(paths[0]);
            // Pressing false clears the registry value. Word still has its one document
            // afterwards, because the restorer could not be started.
            ribbon.StaroceskySpellchecker_Callback(control, false);
            Assert.Equal(1, application.Documents.Count);
            Assert.Null(Registry.GetValue(lexiconKey.FullKey, AppSettings.LEXICO_REGISTRY_VALUE_NAME, null));
            Assert.False(ribbon.StaroceskySpellcheckerGetPressed_Callback(control));
        }
    }
}
