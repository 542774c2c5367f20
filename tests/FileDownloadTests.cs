/*
 * Tests two FileDownload clients, aliased N40 and Ee. Each first downloads from an
 * UpdateFeedServer serving a temporary folder that holds setup.msi, then runs against a bare
 * TcpListener that accepts connections but never answers. N40 reports to IObserver subscribers, Ee
 * to added callbacks. The tests use the fixed ports Port and Port + 1, which must be free on
 * localhost.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UpdateFeed;
using Xunit;
using N40 = Bradavex.Welrodor.Net40.WebClient;
using Ee = Bradavex.Welrodor.Editing.eEdice.WebClient;

namespace Bradavex.Welrodor.Tests
{
    public class FileDownloadTests
    {
        private const int Port = 47302;

        /// <summary>
        /// Creates a fresh random temp folder holding setup.msi with known content, which the
        /// download checks compare against.
        /// </summary>
        private static string Slozka()
        {
            var slozka = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(slozka);
            File.WriteAllText(Path.Combine(slozka, "setup.msi"), "instalátor");
            return slozka;
        }

        /// <summary>
        /// Records every notification in arrival order. OnError stores the exception type name;
        /// both OnError and OnCompleted set Hotovo so the test can wait for the end.
        /// </summary>
        private class Pozorovatel : IObserver<N40.FileDownloadResult>
        {
            public readonly List<string> Udalosti = new List<string>();
            public readonly ManualResetEventSlim Hotovo = new ManualResetEventSlim();
            public void OnNext(N40.FileDownloadResult value) => Udalosti.Add(value.Message);
            public void OnError(Exception error) { Udalosti.Add(error.GetType().Name); Hotovo.Set(); }
            public void OnCompleted() { Udalosti.Add("hotovo"); Hotovo.Set(); }
        }

        [Fact]
        public void Net40FileDownloadFetchesFileForSubscribedObserversOnly()
        {
            var cil = new FileInfo(Path.GetTempFileName());
            using (new UpdateFeedServer(Slozka(), Port))
            {
                var stazeni = new N40.FileDownload(new Uri($"http://localhost:{Port}/setup.msi"), cil);
                var pozorovatel = new Pozorovatel();
                var odhlaseny = new Pozorovatel();
                stazeni.Subscribe(pozorovatel);
                // Disposing the subscription at once must stop this observer from receiving
                // anything.
                stazeni.Subscribe(odhlaseny).Dispose();
                stazeni.DownloadAsync();

                // Waits up to 20 s; false means no final notification arrived.
                Assert.True(pozorovatel.Hotovo.Wait(20000));
                Assert.Equal(new[] { "File downloaded.", "hotovo" }, pozorovatel.Udalosti);
                Assert.Empty(odhlaseny.Udalosti);
                Assert.Equal("instalátor", File.ReadAllText(cil.FullName));
            }

            // A server that never answers: the timeout alone is reported, not the aborted download.
            var mlcici = new TcpListener(IPAddress.Loopback, Port);
            mlcici.Start();
            var bezOdpovedi = new N40.FileDownload(new Uri($"http://localhost:{Port}/setup.msi"), cil);
            var cekajici = new Pozorovatel();
            bezOdpovedi.Subscribe(cekajici);
            // A 1000 ms timeout against a listener that never answers. The 3 s sleep leaves time
            // both for the timeout and for any later abort report; only a single TimeoutException
            // may appear.
            bezOdpovedi.DownloadAsync(1000);
            Thread.Sleep(3000);
            mlcici.Stop();
            Assert.Equal(new[] { nameof(TimeoutException) }, cekajici.Udalosti);
        }

        [Fact]
        public void EEdiceFileDownloadReportsOneResultOnSuccessAndOnTimeout()
        {
            var cil = Path.GetTempFileName();
            var vysledky = new List<Ee.FileDownloadResult>();
            var hotovo = new ManualResetEventSlim();
            using (new UpdateFeedServer(Slozka(), Port + 1))
            {
                var stazeni = new Ee.FileDownload($"http://localhost:{Port + 1}/setup.msi", cil);
                // The callback sleeps 12.5 s, longer than the 12 s timeout passed below. If the
                // timeout were still armed after success, it would fire while the callback is
                // busy. The later 13 s wait lets such a second report arrive before Single checks
                // the count.
                stazeni.AddCallback(v =>
                {
                    lock (vysledky) vysledky.Add(v);
                    hotovo.Set();
                    Thread.Sleep(12500);
                });
                stazeni.DownloadToTempAsync(12000);

                Assert.True(hotovo.Wait(30000));
                Thread.Sleep(13000);
                var vysledek = Assert.Single(vysledky);
                // The message carries the result's ToString, so a failure shows what was reported.
                Assert.False(vysledek.Error || vysledek.Timeout, vysledek.ToString());
                Assert.Equal("instalátor", File.ReadAllText(cil));
            }

            // A server that never answers: the timeout alone is reported, not the aborted download
            // too, even while the callback is still busy with the timeout.
            var mlcici = new TcpListener(IPAddress.Loopback, Port + 1);
            mlcici.Start();
            vysledky.Clear();
            var bezOdpovedi = new Ee.FileDownload($"http://localhost:{Port + 1}/setup.msi", cil);
            // Keeps the callback busy for 500 ms after the timeout report, the window in which an
            // abort report could follow.
            bezOdpovedi.AddCallback(v => { lock (vysledky) vysledky.Add(v); Thread.Sleep(500); });
            bezOdpovedi.DownloadToTempAsync(1000);
            Thread.Sleep(3000);
            mlcici.Stop();
            // Exactly one result, and it must be the timeout.
            Assert.True(Assert.Single(vysledky).Timeout);
        }
    }
}
