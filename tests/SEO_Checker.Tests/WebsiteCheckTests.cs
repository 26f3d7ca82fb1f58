/*
 * Tests the whole-site checks: each test serves chosen pages from a TestSite, runs
 * Checker.PerformCheckOnWebsite on the root address, and compares the reported issue texts, in
 * order, with what is expected. Settings changed here last only for one test, because the base
 * constructor reloads them.
 */
using System.Collections.Generic;
using System.Linq;
using SEO_Checker.Properties;
using Xunit;

namespace SEO_Checker.Tests
{
    public class WebsiteCheckTests : CheckerTestBase
    {
        private List<string> Issues(TestSite Site)
        {
            // A new Checker is built on each call, and the result keeps only the issue strings, in
            // the order they were reported.
            return new Checker().PerformCheckOnWebsite(At(Site.Address), Main).SEOProblemList.Select(p => p.Issue).ToList();
        }

        [Fact]
        public void SiteMissingEverythingGetsTheFiveProblems()
        {
            using (TestSite Site = new TestSite())
            {
                Site.Add("/", "<html><head><title>Home</title></head><body>Hello</body></html>");
                // The Googlebot group disallows "/" and has a trailing comment, and the test
                // expects "Robots.txt might be blocking Google".
                Site.Add("/robots.txt", "User-agent: Googlebot\nDisallow: / # everything\n");
                // With this search text, the test expects "Website not indexed in Google".
                Site.Add("/search", "Your search - site:127.0.0.1 - did not match any documents.");
                Settings.Default.GoogleIndexCheckURL = Site.Address + "/search?q=site:";

                URLCheckResultObject Result = new Checker().PerformCheckOnWebsite(At(Site.Address), Main);

                // The sequence comparison makes the order of the problems part of what is tested.
                Assert.Equal(new[] { "Robots.txt might be blocking Google", "No sitemap could be found", "No server side compression supported", "No Favicon found", "Website not indexed in Google" },
                    Result.SEOProblemList.Select(p => p.Issue));
                Assert.All(Result.SEOProblemList, p => Assert.Equal(Site.Address, p.URLAddress));
                // The counter is expected to be 6 while five problems are listed.
                Assert.Equal(6, Result.Checkcounter);
            }
        }

        [Fact]
        public void SiteHavingEverythingGetsNone()
        {
            using (TestSite Site = new TestSite())
            {
                // Gzip on the root page and a Shortcut Icon link are what let the compression and
                // favicon checks pass.
                Site.Add("/", "<html><head><link rel=\"Shortcut Icon\" href=\"/icon.png\"></head><body>Hello</body></html>").GzipWhenAsked = true;
                //disallowing all to another robot does not block Google
                Site.Add("/robots.txt", "User-agent: *\nDisallow: /private\n\nUser-agent: OtherBot\nDisallow: /\n");
                Site.Add("/sitemap.xml", "<urlset></urlset>");
                // This search text is expected to count as indexed.
                Site.Add("/search", "About 3 results");
                Settings.Default.GoogleIndexCheckURL = Site.Address + "/search?q=site:";

                Assert.Empty(Issues(Site));
            }
        }

        [Fact]
        public void OtherWaysToPassAndSilencedProblems()
        {
            using (TestSite Site = new TestSite())
            {
                Site.Add("/", "<html><body>Hello</body></html>");
                Site.Add("/robots.txt", "User-agent: *\nDisallow:\nSitemap: " + Site.Address + "/pages.xml\n");
                Site.Add("/favicon.ico", "icon");

                //a sitemap named in robots.txt and a favicon.ico file pass, and an unreachable search reports nothing
                Assert.Equal(new[] { "No server side compression supported" }, Issues(Site));

                // With the compression check turned off, its problem no longer appears.
                Settings.Default.CheckIfServerSupportsCompression = false;
                Assert.Empty(Issues(Site));

                Site.Pages.Remove("/favicon.ico");
                // Removing favicon.ico would bring back "No Favicon found", but naming that exact
                // issue text in ChecksToIgnore silences it.
                Main.ChecksToIgnore.Add("No Favicon found");
                Assert.Empty(Issues(Site));
            }
        }
    }
}
