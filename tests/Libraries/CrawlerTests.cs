using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using BrivaVio;
using JalriVia;
using Xunit;

namespace Tests.Libraries
{
    /// <summary>A small site served on 127.0.0.1 for the crawler.</summary>
    public sealed class TestSite : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, string> pages;
        public readonly string Root;
        public readonly List<string> Requests = new List<string>();

        public TestSite(Dictionary<string, string> pages)
        {
            this.pages = pages;
            var port = new Random().Next(20000, 40000);
            Root = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                var path = ctx.Request.Url.AbsolutePath;
                lock (Requests) Requests.Add(path);
                string body;
                if (pages.TryGetValue(path, out body))
                {
                    var data = Encoding.UTF8.GetBytes(body);
                    ctx.Response.ContentType = "text/html";
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                    ctx.Response.StatusCode = 404;
                ctx.Response.Close();
            }
        }

        public void Dispose() { listener.Close(); }
    }

    public class CrawlerTests
    {
        [Fact]
        public void CrawlFollowsLinksSkipsExclusionsAndReportsBrokenLinks()
        {
            using (var site = new TestSite(new Dictionary<string, string> {
                { "/site/index.html", "<a href=\"page2.html\">2</a> <a href=\"private/secret.html\">s</a> <img src=\"gone.png\"> <a href=\"skip.html\">k</a>" },
                { "/site/page2.html", "<a href=\"index.html\">back</a> <!-- <a href=\"hidden.html\">x</a> -->" },
                { "/site/private/secret.html", "secret" }, { "/site/skip.html", "skip" } }))
            {
                var crawler = new Crawler(site.Root + "site/index.html", new PassSite[0]);
                crawler.SetExceptions(new ArrayList { "private/", @"REGEX:^.*/skip\.html$" }, site.Root + "site/index.html");
                var status = new Dictionary<string, HttpStatusCode>();
                string body; WebLink url; bool isHtml;
                HttpStatusCode code;
                while ((code = crawler.CrawlNext(out body, out url, out isHtml)) != HttpStatusCode.Unused)
                    status[url.URL.Substring(site.Root.Length)] = code;

                Assert.Equal(HttpStatusCode.OK, status["site/index.html"]);
                Assert.Equal(HttpStatusCode.OK, status["site/page2.html"]);
                Assert.Equal(HttpStatusCode.NotFound, status["site/gone.png"]);
                Assert.False(status.ContainsKey("site/private/secret.html"));
                Assert.False(status.ContainsKey("site/hidden.html"));
                Assert.False(status.ContainsKey("site/skip.html"));
                Assert.Equal(3, crawler.Crawled.Count);
            }
        }

        [Fact]
        public void NormalizeURLResolvesRelativeParentAndAnchorLinks()
        {
            Assert.Equal("http://h/a/c.html", Crawler.NormalizeURL("../c.html#top", "http://h/a/b/page.html"));
            Assert.Equal("http://h/x.html", Crawler.NormalizeURL("/x.html", "http://h/a/b/"));
            Assert.Equal(string.Empty, Crawler.NormalizeURL("#top", "http://h/a/"));
            Assert.Equal(string.Empty, Crawler.NormalizeURL("mailto:a@b.c", "http://h/a/"));
        }
    }
}
