using System;
using System.IO;
using System.Threading;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Contexts;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util;
using Bradavex.Welrodor.Software.Updating;
using Bradavex.Welrodor.Software.Updating.Abstractions;
using Newtonsoft.Json.Linq;
using UpdateFeed;
using Xunit;

namespace Bradavex.Welrodor.Tests
{
    /// <summary>
    /// The product's feed URL names the stand-in's default port, which UpdateCheckTests also
    /// serves and leaves empty: this collection runs alone, after the parallel ones.
    /// </summary>
    [CollectionDefinition("Výchozí port aktualizací", DisableParallelization = true)]
    public class VychoziPortAktualizaci
    {
    }

    [Collection("Výchozí port aktualizací")]
    public class UpdateWindowsTests
    {
        private static ISoftwareVersion VerzeZeZdroje(string verze)
        {
            var slozka = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(slozka, "eEdice"));
            File.WriteAllText(Path.Combine(slozka, "eEdice", "feed.xml"),
                $"<feed><name>eEdice</name><version currentVersion=\"{verze}\" majorReleaseDate=\"2030-05-06\">" +
                "<description>Přehled</description></version></feed>");
            ISoftwareInfo info = null;
            var hotovo = new ManualResetEventSlim();
            using (new UpdateFeedServer(slozka))
            {
                new SoftwareUpdateChecker(new WebserviceUpdaterCheckProvider(),
                    i => { info = i; hotovo.Set(); }, e => hotovo.Set()).Check();
                Assert.True(hotovo.Wait(30000));
            }
            Directory.Delete(slozka, true);
            Assert.NotNull(info);
            return info.Version;
        }

        [Fact]
        public void AddInVersionIsComparedWithNewerAndOlderFeedVersion()
        {
            // As CheckForUpdate_Callback and BackgroundCheckForUpdate read it.
            var nainstalovana = AssemblyUtil.ParseAssemblyVersion(AssemblyUtil.GetExecutingAssemblyVersion());
            var verzeDoplnku = typeof(AssemblyUtil).Assembly.GetName().Version;
            Assert.Equal(verzeDoplnku.ToString(), nainstalovana.ToString());

            var novejsi = VerzeZeZdroje($"{verzeDoplnku.Major}.{verzeDoplnku.Minor + 1}.0.0");
            Assert.True(novejsi.CompareTo(nainstalovana) > 0);
            var starsi = VerzeZeZdroje($"{verzeDoplnku.Major - 1}.9.0.0");
            Assert.False(starsi.CompareTo(nainstalovana) > 0);
            Assert.False(VerzeZeZdroje(nainstalovana.ToString()).CompareTo(nainstalovana) > 0);
        }

        [Fact]
        public void HiddenViewEntriesKeepTheirListsWhenLoadedAndSaved()
        {
            var soubor = Path.GetTempFileName();
            File.WriteAllText(soubor, "{\"viewSettingsVersion\":\"1.0.0\",\"hiddenCharacterStyles\":[\"Znak_poznamka\"]," +
                "\"hiddenParagraphStyles\":[\"Odstavec_Vers\"],\"hiddenGroups\":[\"Bible\"]}");
            using (var kontext = new ViewEntryContext(new Uri(soubor)))
                kontext.SaveChanges();

            var json = JObject.Parse(File.ReadAllText(soubor));
            File.Delete(soubor);
            Assert.Equal(new[] { "Znak_poznamka" }, json["hiddenCharacterStyles"].ToObject<string[]>());
            Assert.Equal(new[] { "Odstavec_Vers" }, json["hiddenParagraphStyles"].ToObject<string[]>());
            Assert.Equal(new[] { "Bible" }, json["hiddenGroups"].ToObject<string[]>());
        }
    }
}
