// Stand-in for the product's update feed server, which cannot be had here (see README).
// It serves the files under one folder over HTTP on localhost: GET /eEdice/feed.xml returns
// <folder>/eEdice/feed.xml and GET /Korektury/Korektury.msi the placeholder installer
// <folder>/Korektury/Korektury.msi; 404 when there is no such file. The feed URL resource of
// Bradavex.Welrodor.Software.Updating points at its default port.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace UpdateFeed
{
    public sealed class UpdateFeedServer : IDisposable
    {
        public const int VychoziPort = 47301;

        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_slozka;

        public UpdateFeedServer(string slozka, int port = VychoziPort)
        {
            m_slozka = slozka;
            m_listener.Prefixes.Add($"http://localhost:{port}/");
            m_listener.Start();
            new Thread(Obsluhovat) { IsBackground = true }.Start();
        }

        private void Obsluhovat()
        {
            while (true)
            {
                HttpListenerContext kontext;
                try
                {
                    kontext = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return; // the listener was closed
                }

                var cesta = Path.Combine(m_slozka, Uri.UnescapeDataString(kontext.Request.Url.AbsolutePath).TrimStart('/'));
                using (var odpoved = kontext.Response)
                {
                    if (!File.Exists(cesta))
                    {
                        odpoved.StatusCode = 404;
                        continue;
                    }
                    var data = File.ReadAllBytes(cesta);
                    odpoved.ContentType = cesta.EndsWith(".xml") ? "application/xml" : "application/octet-stream";
                    odpoved.ContentLength64 = data.Length;
                    odpoved.OutputStream.Write(data, 0, data.Length);
                }
            }
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        /// <summary>UpdateFeed.exe [folder [port]]: serves the folder (default: the shipped eEdice/feed.xml) until Enter.</summary>
        public static void Main(string[] args)
        {
            var slozka = args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory;
            var port = args.Length > 1 ? int.Parse(args[1]) : VychoziPort;
            using (new UpdateFeedServer(slozka, port))
            {
                Console.WriteLine($"Update feed stand-in: http://localhost:{port}/ serves {slozka}; Enter ends it.");
                Console.ReadLine();
            }
        }
    }
}
