/*
 * Checks that a feed announcing exactly the add-in's own version does not count as an update. The
 * collection definition has xUnit run this class on its own, without parallelization, because it
 * uses the same default feed port as UpdateCheckTests. VerzeZeZdroje serves a feed with the given
 * version string, runs one check, and returns the version that was parsed from it.
 */
using System.IO;
using System.Threading;
using Bradavex.Welrodor.Editing.TextProcessor.MsWord.eEdice2.Util;
using Bradavex.Welrodor.Software.Updating;
using Bradavex.Welrodor.Software.Updating.Abstractions;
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
            // Each call uses a new random folder under the temp path, which it deletes once the
            // server is disposed.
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
        public void FeedVersionEqualToTheAddInsIsNoUpdate()
        {
            // As CheckForUpdate_Callback and BackgroundCheckForUpdate read it.
            var nainstalovana = AssemblyUtil.ParseAssemblyVersion(AssemblyUtil.GetExecutingAssemblyVersion());
            Assert.Equal(typeof(AssemblyUtil).Assembly.GetName().Version.ToString(), nainstalovana.ToString());
            // Only a positive CompareTo means a newer version; an equal version gives zero, so no
            // update is offered.
            Assert.False(VerzeZeZdroje(nainstalovana.ToString()).CompareTo(nainstalovana) > 0);
        }
    }
}
