/*
 * Serves fixed pages over HTTP on a loopback port so the website checks can run against known
 * content. A test fills Pages through Add, while the constructor starts the listener and a
 * background loop that hands each request to its own task. That task looks up the URL path, waits
 * out any delay, gzips the body if asked, and writes the reply, recording every path in Requested.
 * Dispose, or a one-shot two-minute timer, closes the listener, which ends the loop.
 * CheckerTestBase resets the shared settings before each test and points the index search at a
 * port where nothing listens.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SEO_Checker.Tests
{
    /// <summary>
    /// A small website served from HttpListener on 127.0.0.1. It stops when disposed, or after two minutes at most.
    /// Paths it does not hold answer 404.
    /// </summary>
    public class TestSite : IDisposable
    {
        public class Page
        {
            public int Status = 200;
            public string Body = "";
            /// <summary>
            /// Zero means no wait, since Thread.Sleep(0) returns at once.
            /// </summary>
            public int DelayMilliseconds;
            /// <summary>
            /// The body is compressed only when the request's Accept-Encoding header contains
            /// "gzip"; otherwise it goes out plain.
            /// </summary>
            public bool GzipWhenAsked;
        }

        public readonly string Address;
        /// <summary>
        /// Keys are URL absolute paths such as "/robots.txt", matched exactly and case-sensitively
        /// by the default string comparer.
        /// </summary>
        public readonly Dictionary<string, Page> Pages = new Dictionary<string, Page>();
        /// <summary>
        /// A concurrent bag because answers run on several tasks at once; it does not keep request
        /// order.
        /// </summary>
        public readonly ConcurrentBag<string> Requested = new ConcurrentBag<string>();
        private readonly HttpListener Listener = new HttpListener();
        private readonly Timer StopTimer;

        public TestSite()
        {
            // Address has no trailing slash so tests can append paths like "/search", but the
            // listener prefix needs one.
            Address = "http://127.0.0.1:" + FreePort();
            Listener.Prefixes.Add(Address + "/");
            Listener.Start();
            // An infinite period makes the timer fire once, closing a site that a test never
            // disposed.
            StopTimer = new Timer(_ => Dispose(), null, TimeSpan.FromMinutes(2), Timeout.InfiniteTimeSpan);
            // The serve loop runs on the thread pool, so the constructor returns while requests
            // are still being awaited.
            Task.Run(Serve);
        }

        public Page Add(string path, string body, int status = 200)
        {
            Page Added = new Page() { Body = body, Status = status };
            Pages[path] = Added;
            return Added;
        }

        /// <summary>
        /// A port of this machine that nothing listens on
        /// </summary>
        public static int FreePort()
        {
            // Port 0 lets the OS choose any free port; reading LocalEndpoint after Start gives the
            // chosen number, and Stop frees it again.
            TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
            Probe.Start();
            int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
            Probe.Stop();
            return Port;
        }

        private void Serve()
        {
            while (Listener.IsListening)
            {
                HttpListenerContext Context;
                try
                {
                    // Once the listener is closed, GetContext throws and the loop returns.
                    Context = Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // Each request gets its own task, so one page's delay does not hold up the others.
                Task.Run(() => Answer(Context));
            }
        }

        private void Answer(HttpListenerContext Context)
        {
            string Path = Context.Request.Url.AbsolutePath;
            Requested.Add(Path);
            Page Answered;
            if (!Pages.TryGetValue(Path, out Answered))
            {
                // Any path not in Pages answers 404 with the body "not found".
                Answered = new Page() { Status = 404, Body = "not found" };
            }
            Thread.Sleep(Answered.DelayMilliseconds);

            byte[] Bytes = Encoding.UTF8.GetBytes(Answered.Body);
            // A missing header reads as null, so it becomes "" and the gzip branch is skipped.
            if (Answered.GzipWhenAsked && (Context.Request.Headers["Accept-Encoding"] ?? "").Contains("gzip"))
            {
                MemoryStream Compressed = new MemoryStream();
                // The GZipStream must be disposed before ToArray so that it flushes the gzip
                // trailer.
                using (GZipStream Zip = new GZipStream(Compressed, CompressionMode.Compress))
                {
                    Zip.Write(Bytes, 0, Bytes.Length);
                }
                Bytes = Compressed.ToArray();
                Context.Response.AddHeader("Content-Encoding", "gzip");
            }
            // Status and headers are set before the body is written.
            Context.Response.StatusCode = Answered.Status;
            Context.Response.ContentType = "text/html; charset=utf-8";
            Context.Response.OutputStream.Write(Bytes, 0, Bytes.Length);
            Context.Response.Close();
        }

        public void Dispose()
        {
            // Dispose can run twice, once from the timer and once from a using block; any
            // exception from Close is swallowed.
            StopTimer.Dispose();
            try
            {
                Listener.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Holds the three ignore lists that the Checker reads off the main window
    /// </summary>
    public class FakeMainWindow
    {
        public List<string> PagesToIgnore = new List<string>();
        public List<string> ChecksToIgnore = new List<string>();
        public List<KeyValuePair<string, string>> CheckOnPagesToIgnore = new List<KeyValuePair<string, string>>();
    }

    /// <summary>
    /// Each test starts from the default settings
    /// </summary>
    public abstract class CheckerTestBase
    {
        protected readonly FakeMainWindow Main = new FakeMainWindow();

        protected CheckerTestBase()
        {
            // Reload drops in-memory changes that earlier tests made, bringing back the saved or
            // default values.
            SEO_Checker.Properties.Settings.Default.Reload();
            //no test reaches the real search: this answers nothing
            SEO_Checker.Properties.Settings.Default.GoogleIndexCheckURL = "http://127.0.0.1:" + TestSite.FreePort() + "/search?q=site:";
        }

        protected static URLsToCheckObject At(string address)
        {
            return new URLsToCheckObject() { URLAddress = address, Host = new Uri(address).Host };
        }
    }
}
