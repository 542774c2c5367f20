/*
 * Tests the update checker against a feed served locally. Zkontrolovat runs one Check and blocks
 * until either the update callback or the error callback has run, then returns whichever value
 * arrived. A test that wants a feed writes feed.xml under an "eEdice" subfolder of a fresh
 * temporary folder and serves that folder with UpdateFeedServer for the length of the check.
 */
using System;
using System.IO;
using System.Threading;
using Bradavex.Welrodor.Software.Updating;
using Bradavex.Welrodor.Software.Updating.Abstractions;
using UpdateFeed;
using Xunit;
using FileDownloadResult = Bradavex.Welrodor.Editing.eEdice.WebClient.FileDownloadResult;

namespace Bradavex.Welrodor.Tests
{
    public class UpdateCheckTests
    {
        /// <summary>
        /// Check reports through callbacks, possibly on another thread, so each callback stores its
        /// value and sets the event.
        /// </summary>
        private static (ISoftwareInfo info, object chyba) Zkontrolovat()
        {
            ISoftwareInfo info = null;
            object chyba = null;
            var hotovo = new ManualResetEventSlim();
            new SoftwareUpdateChecker(new WebserviceUpdaterCheckProvider(),
                i => { info = i; hotovo.Set(); },
                e => { chyba = e; hotovo.Set(); }).Check();
            // The wait is at most 30 s; if neither callback has run by then, the test fails here
            // rather than hanging.
            Assert.True(hotovo.Wait(30000));
            return (info, chyba);
        }

        [Fact]
        public void NewerVersionInFeedReachesUpdateCallback()
        {
            var slozka = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(slozka, "eEdice"));
            File.WriteAllText(Path.Combine(slozka, "eEdice", "feed.xml"),
                "<feed><name>eEdice</name><version currentVersion=\"9.1.2.3\" majorReleaseDate=\"2030-05-06\">" +
                "<description>Nové stránkování</description></version></feed>");

            // The server is disposed when the using block ends, after the check has finished.
            using (new UpdateFeedServer(slozka))
            {
                var (info, chyba) = Zkontrolovat();
                Assert.Null(chyba);
                Assert.Equal("eEdice", info.Name);
                Assert.Equal("9.1.2.3", info.Version.ToString());
                Assert.Equal("Nové stránkování", info.Description);
                Assert.True(info.Version.CompareTo(new SoftwareVersion(2, 0, 0, 0)) > 0);
            }
        }

        [Fact]
        public void MissingServerOrUnreadableFeedReachesErrorCallback()
        {
            // Nothing is serving the feed at this point, so the download fails and the error
            // callback receives a FileDownloadResult with Error set.
            var (info, chyba) = Zkontrolovat();
            Assert.Null(info);
            Assert.True(Assert.IsType<FileDownloadResult>(chyba).Error);

            // A feed without its version element.
            var slozka = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(slozka, "eEdice"));
            File.WriteAllText(Path.Combine(slozka, "eEdice", "feed.xml"), "<feed><name>eEdice</name></feed>");
            // Here the download succeeds but the version element is missing, so the error callback
            // receives an exception rather than a download result.
            using (new UpdateFeedServer(slozka))
            {
                (info, chyba) = Zkontrolovat();
                Assert.Null(info);
                Assert.IsAssignableFrom<Exception>(chyba);
            }
        }
    }
}
