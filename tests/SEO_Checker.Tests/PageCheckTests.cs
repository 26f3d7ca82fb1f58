/*
 * Tests the checks Checker runs on one URL, using pages from a local TestSite: one page built to
 * break every rule, one built to keep them all, and pages just inside and just outside the length
 * limits. The first test also fixes the order in which problems come back and the details each one
 * carries. The last test shows that switching off a setting in Settings.Default removes its
 * problem.
 */
using System.Collections.Generic;
using System.Linq;
using SEO_Checker.Properties;
using Xunit;

namespace SEO_Checker.Tests
{
    public class PageCheckTests : CheckerTestBase
    {
        private List<SEOProblem> Problems(TestSite Site, string Path)
        {
            return new Checker().PerformCheckOnURL(At(Site.Address + Path), Main).SEOProblemList;
        }

        /// <summary>
        /// Lines(x, 20) gives a 20-line file, which the minify checks count as not minified.
        /// </summary>
        private static string Lines(string Line, int Count)
        {
            return string.Join("\n", Enumerable.Repeat(Line, Count));
        }

        [Fact]
        public void PageBreakingEveryRuleGetsEachProblem()
        {
            using (TestSite Site = new TestSite())
            {
                // Each part breaks a rule: a 5-character title and a 10-character description,
                // "Hello" and "Giraffes" unrelated to the body, a NOINDEX in upper case, a
                // Facebook share link with no og or twitter meta, an image with no alt and one
                // whose alt is only a space, and a 3.2-second delay.
                Site.Add("/zebra-crossing.html", "<html><head><title>Hello</title><meta name=\"description\" content=\"Short note\">" +
                    "<meta name=\"robots\" content=\"NOINDEX, follow\"><link rel=\"stylesheet\" href=\"/site.css\">" +
                    "<script src=\"/app.js\"></script><script src=\"/lib.min.js\"></script><script src=\"/compact.js\"></script></head>" +
                    "<body><h1>Giraffes</h1><p>" + string.Concat(Enumerable.Repeat("widget ", 30)) + string.Concat(Enumerable.Repeat("the cat sat on a mat ", 15)) + "</p>" +
                    "<img src=\"/a.png\"><img src=\"/b.png\" alt=\" \"><img src=\"/c.png\" alt=\"cat\">" +
                    "<a href=\"https://www.facebook.com/sharer/sharer.php?u=x\">share</a></body></html>").DelayMilliseconds = 3200;
                Site.Add("/app.js", Lines("var a = 1;", 20));
                // This file is one line of 1,208 characters, and it counts as minified even
                // without .min in its name.
                Site.Add("/compact.js", "var a=1;" + string.Concat(Enumerable.Repeat("a++;", 300)));
                Site.Add("/site.css", Lines("p { margin: 0; }", 20));
                Site.Add("/", "<html><body><p>Nothing here</p></body></html>");

                List<SEOProblem> Found = Problems(Site, "/zebra-crossing.html");

                // The order of this list is the order in which Checker reports problems, and the
                // indexes below rely on it.
                Assert.Equal(new[] { "Title tag is incorrect length", "Title tag appears to not be relevent to page content", "Description tag is incorrect length",
                    "Description tag appears to not be relevent to page content", "H1 does not match page content", "No Alt on image(s)", "Response from server is over 3 seconds",
                    "Page seems to lack content", "Keyword density seems too high", "URL appears to differ from page content", "Page contains a no index tag",
                    "Facebook meta tags missing", "Twitter meta tags missing", "Non-minified external JS found", "Non-minified external CSS found" }, Found.Select(p => p.Issue));
                Assert.All(Found, p => Assert.Equal(Site.Address + "/zebra-crossing.html", p.URLAddress));

                CheckTitleObject Title = (CheckTitleObject)Found[0].details;
                Assert.Equal(5, Title.titleLength);
                Assert.Equal("Hello", Title.titleContents);
                Assert.Equal("Short note", ((CheckDescriptionObject)Found[3].details).descriptionContents);
                Assert.Equal("Giraffes", ((CheckH1Object)Found[4].details).h1Contents);
                // The image details keep each src as written, while the script and style details
                // below hold full addresses.
                Assert.Equal(new[] { "/a.png", "/b.png" }, (List<string>)Found[5].details);
                // The details of the slow-response problem are in seconds, at least the 3.2 that
                // the site waits.
                Assert.InRange((double)Found[6].details, 3.2, 10);
                // The body has 30 + 6 × 15 = 120 words. Widget makes 30 of 120, or 25%, and each
                // word of the sentence makes 15 of 120, or 12.5%, which is not listed.
                KeyValuePair<string, double> Densest = Assert.Single((List<KeyValuePair<string, double>>)Found[8].details);
                Assert.Equal("widget", Densest.Key);
                Assert.InRange(Densest.Value, 20, 30);
                Assert.Equal(new[] { Site.Address + "/app.js" }, (List<string>)Found[13].details);
                Assert.Equal(new[] { Site.Address + "/site.css" }, (List<string>)Found[14].details);
                // A script whose name has .min is not downloaded at all.
                Assert.DoesNotContain("/lib.min.js", Site.Requested);

                // The root page gives only the missing-part and thin-content problems.
                Assert.Equal(new[] { "No title tag present", "No description tag present", "H1 tag not present", "Page seems to lack content" }, Problems(Site, "").Select(p => p.Issue));
            }
        }

        [Fact]
        public void PageKeepingEveryRuleGetsNone()
        {
            using (TestSite Site = new TestSite())
            {
                string[] Vocabulary = ("garden tools planting pruning digging season spring summer autumn winter soil water roots leaves flowers seeds " +
                    "shovel rake hoe trowel gloves bucket compost mulch weeds grass lawn hedge fence path stone brick wood metal handle blade steel " +
                    "sharp strong light heavy").Split(' ');
                // Forty-one words repeated 8 times make 328 words, enough not to count as thin,
                // and each word makes about 2.4%.
                string Text = string.Join(" ", Enumerable.Repeat(string.Join(" ", Vocabulary), 8));
                // Title, description, H1 and URL words all appear in the body, and the og and
                // twitter meta satisfy the tweet link.
                Site.Add("/garden-tools", "<html><head><title>Garden tools for every season</title>" +
                    "<meta name=\"description\" content=\"Garden tools for planting, pruning and digging in every season of the year.\">" +
                    "<meta property=\"og:title\" content=\"Garden tools\"><meta name=\"twitter:card\" content=\"summary\">" +
                    "<link rel=\"stylesheet\" href=\"/site.css\"><script src=\"/app.min.js\"></script></head>" +
                    "<body><h1>Garden tools</h1><p>" + Text + "</p><img src=\"/rake.png\" alt=\"A rake\">" +
                    "<a href=\"https://twitter.com/intent/tweet?url=x\">Tweet</a></body></html>");
                Site.Add("/site.css", "p{margin:0}");
                Site.Add("/app.min.js", "var a=1;");

                Assert.Empty(Problems(Site, "/garden-tools"));
            }
        }

        [Fact]
        public void EdgesOfTheRules()
        {
            using (TestSite Site = new TestSite())
            {
                //length bounds: 10 to 70 characters of title, 50 to 160 of description
                foreach (int[] Lengths in new[] { new[] { 10, 50, 0 }, new[] { 70, 160, 0 }, new[] { 9, 49, 2 }, new[] { 71, 161, 2 } })
                {
                    Site.Add("/page", "<html><head><title>" + new string('t', Lengths[0]) + "</title><meta name=\"description\" content=\"" + new string('d', Lengths[1]) + "\"></head><body></body></html>");
                    // The third number is the count of length problems expected: 0 on the bounds
                    // and 2 one character outside them.
                    Assert.Equal(Lengths[2], Problems(Site, "/page").Count(p => p.Issue.EndsWith("incorrect length")));
                }

                //no share button, no social problem; under 100 words, no keyword density; index.html gives no URL words
                Site.Add("/index.html", "<html><body><p>Nothing here, nothing nothing nothing.</p></body></html>");
                List<string> Issues = Problems(Site, "/index.html").Select(p => p.Issue).ToList();
                Assert.Equal(new[] { "No title tag present", "No description tag present", "H1 tag not present", "Page seems to lack content" }, Issues);

                //a switched-off setting silences its problem
                Settings.Default.CheckPageContentIsItThin = false;
                Settings.Default.CheckIfH1TagIsPresent = false;
                // Settings.Default is shared static state, so these switches stay off after this
                // test ends.
                Assert.Equal(new[] { "No title tag present", "No description tag present" }, Problems(Site, "/index.html").Select(p => p.Issue));
            }
        }
    }
}
