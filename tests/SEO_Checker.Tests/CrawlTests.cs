/*
 * Runs Checker against pages served by a local TestSite. The crawl test copies MainWindow's loop
 * in small form, taking addresses from a queue and adding each destination only the first time it
 * is seen, then checks the links, text and failures in the results. The other tests cover an error
 * status on the root, a port with nothing listening, and the main window's three ignore lists.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SEO_Checker.Tests
{
    public class CrawlTests : CheckerTestBase
    {
        [Fact]
        public void CrawlsTheSiteAsMainWindowDoes()
        {
            using (TestSite Site = new TestSite())
            {
                // This points at the same server under another host name, so the test shows that a
                // link to a different host name is not followed.
                string OtherHost = Site.Address.Replace("127.0.0.1", "localhost");
                // The root's links test how links resolve: "about#team" comes to /about with its
                // spaced text trimmed, "/contact/" comes to /contact, and /missing has no page and
                // answers 404.
                Site.Add("/", "<html><head><title>Home page</title><meta name=\"description\" content=\"All about the site\">" +
                    "<script>var hiddenScript = 1;</script><style>.hiddenStyle {}</style></head>" +
                    "<body><h1>Welcome HOME</h1><p>First sentence. Second one!</p>" +
                    "<a href=\"/about\">About us</a><a href=\"about#team\">  Our team </a><a href=\"/contact/\">Contact</a>" +
                    "<a href=\"" + OtherHost + "/elsewhere\">Elsewhere</a><a href=\"/missing\">Missing</a><a href=\"mailto:a@example.com\">Mail</a></body></html>");
                Site.Add("/about", "<html><body><a href=\"/\">Home</a></body></html>");
                Site.Add("/contact", "<html><body><p>Write to us</p></body></html>");

                URLCheckResultObject Website = new Checker().PerformCheckOnWebsite(At(Site.Address), Main);
                Assert.DoesNotContain(Website.SEOProblemList, p => p.Issue.StartsWith("Unable"));

                //crawl as MainWindow does: queue every new destination once
                List<string> Queue = new List<string>() { Site.Address };
                HashSet<string> Known = new HashSet<string>() { Site.Address };
                Dictionary<string, URLCheckResultObject> Results = new Dictionary<string, URLCheckResultObject>();
                while (Queue.Count > 0)
                {
                    string Address = Queue[0];
                    Queue.RemoveAt(0);
                    Results[Address] = new Checker().PerformCheckOnURL(At(Address), Main);
                    // The ?? covers a result with no link list. Known.Add returns false for an
                    // address already seen, so /about, reached twice, is queued once.
                    foreach (LinkObject Link in Results[Address].NewListOFURLSToCheck ?? new List<LinkObject>())
                    {
                        if (Known.Add(Link.destinationURL))
                        {
                            Queue.Add(Link.destinationURL);
                        }
                    }
                }

                // Sorting by length, then text, fixes the order: the bare address, then /about at
                // six more characters, then /contact and /missing at eight, in alphabetical order.
                Assert.Equal(new[] { Site.Address, Site.Address + "/about", Site.Address + "/contact", Site.Address + "/missing" }, Known.OrderBy(k => k.Length).ThenBy(k => k));
                List<LinkObject> RootLinks = Results[Site.Address].NewListOFURLSToCheck;
                Assert.All(RootLinks, l => Assert.Equal(Site.Address, l.sourceURL));
                Assert.Contains(RootLinks, l => l.destinationURL == Site.Address + "/about" && l.anchorText == "Our team");
                Assert.DoesNotContain(RootLinks, l => l.destinationURL.Contains("elsewhere") || l.destinationURL.StartsWith("mailto"));

                PageContentObject Content = Results[Site.Address].PageContent;
                Assert.Equal(Site.Address, Content.sourceURL);
                // Page text is lower-cased, so "Welcome HOME" is found as "welcome home", and
                // script and style contents are left out. Sentences are lower-cased too, but the
                // title and description keep their case.
                Assert.Contains("welcome home", Content.pageContent);
                Assert.DoesNotContain("hidden", Content.pageContent);
                Assert.Contains("second one", Content.pageSentances);
                Assert.Equal("Home page", Content.titleTag);
                Assert.Equal("All about the site", Content.descriptionTag);
                Assert.Null(Results[Site.Address + "/about"].PageContent.descriptionTag);

                URLCheckResultObject Missing = Results[Site.Address + "/missing"];
                Assert.True(Missing.didErrorOccur);
                SEOProblem Dead = Assert.Single(Missing.SEOProblemList);
                // A 404 still gives a result: the error flag set, one problem naming the code, and
                // the requested address kept.
                Assert.Equal("Unable to download webpage: http code 404", Dead.Issue);
                Assert.Equal(Site.Address + "/missing", Dead.URLAddressBeforeRedirect);
            }

            // The test needs nothing to be listening on this port, so both checks meet a
            // connection error, and the website check and the page check word it differently.
            string Unreachable = "http://127.0.0.1:" + TestSite.FreePort();
            Assert.Equal("Unable to perform inital website check - connection error", Assert.Single(new Checker().PerformCheckOnWebsite(At(Unreachable), Main).SEOProblemList).Issue);
            URLCheckResultObject Page = new Checker().PerformCheckOnURL(At(Unreachable), Main);
            Assert.True(Page.didErrorOccur);
            Assert.Equal("Unable to download webpage - connection error", Assert.Single(Page.SEOProblemList).Issue);
        }

        [Fact]
        public void RootAnsweringAnErrorStatusIsReported()
        {
            using (TestSite Site = new TestSite())
            {
                Site.Add("/", "down", 503);
                SEOProblem Problem = Assert.Single(new Checker().PerformCheckOnWebsite(At(Site.Address), Main).SEOProblemList);
                Assert.Equal("Unable to perform inital website check: http code 503", Problem.Issue);
            }
        }

        [Fact]
        public void NotOnIgnoreListReadsTheMainWindowsThreeLists()
        {
            string Unreachable = "http://127.0.0.1:" + TestSite.FreePort();
            Main.ChecksToIgnore.Add("Unable to perform inital website check - connection error");
            Main.PagesToIgnore.Add("http://a.example/ignored");
            Main.CheckOnPagesToIgnore.Add(new KeyValuePair<string, string>("http://a.example/page", "H1 tag not present"));

            Checker MyChecker = new Checker();
            // The website check filters its problems through the ignore lists, so its one
            // connection-error problem is dropped.
            Assert.Empty(MyChecker.PerformCheckOnWebsite(At(Unreachable), Main).SEOProblemList);

            // A page on PagesToIgnore hides every check, a check on ChecksToIgnore is hidden on
            // every page, and a listed pair hides only that check on that page.
            Assert.False(MyChecker.NotOnIgnoreList("No title tag present", "http://a.example/ignored"));
            Assert.False(MyChecker.NotOnIgnoreList("Unable to perform inital website check - connection error", "http://a.example/page"));
            Assert.False(MyChecker.NotOnIgnoreList("H1 tag not present", "http://a.example/page"));
            Assert.True(MyChecker.NotOnIgnoreList("H1 tag not present", "http://a.example/other"));
            Assert.True(MyChecker.NotOnIgnoreList("No title tag present", "http://a.example/page"));
        }
    }
}
