/*
 * Downloads a site's root and its crawled pages through one shared HttpClient and turns what it
 * finds into SEOProblem entries inside a URLCheckResultObject. PerformCheckOnWebsite runs once on
 * the root. A failed root download ends it; otherwise it checks robots.txt and the Google index
 * and, where the settings switch them on, the sitemap, compression and favicon. PerformCheckOnURL
 * parses one page with HtmlAgilityPack and returns its same-host links and its text, title and
 * description. It then runs each page check the settings switch on. Every download first waits on
 * CrawlConnectionManager, and both entry points store the main window for AddProblem's ignore-list
 * filter.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace SEO_Checker
{
    /// <summary>
    /// Downloads the pages of the crawl and runs the site-wide and per-page SEO checks on them
    /// Takes the main window as dynamic for its ignore lists
    /// </summary>
    public class Checker
    {
        /// <summary>
        /// One client serves every Checker and every download; a request over 30 seconds ends in an
        /// exception, which DownloadURL reports as a connection error.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

        //holds the ignore lists
        private dynamic _mainWindow;

        /// <summary>
        /// Checks the website as a whole - run once on the root address
        /// </summary>
        public URLCheckResultObject PerformCheckOnWebsite(URLsToCheckObject URLToCheck, dynamic mainWindow)
        {
            // Kept in a field because AddProblem, through NotOnIgnoreList, reads the ignore lists
            // from it during this call.
            _mainWindow = mainWindow;
            URLCheckResultObject Result = new URLCheckResultObject();
            string Root = URLToCheck.URLAddress;

            // Checkcounter counts checks attempted, not problems found, and rises before each
            // check runs; a root that cannot be downloaded leaves it at 1.
            Result.Checkcounter++;
            URLDownloadResult RootDownload = DownloadURL(Root);
            // Both failure kinds set error, so the connection case is tested first to pick its
            // message; a 404 yields "http code 404". Either way no other site check runs.
            if (RootDownload.errorType == "connection")
            {
                AddProblem(Result, "Unable to perform inital website check - connection error", Root);
                return Result;
            }
            if (RootDownload.error)
            {
                AddProblem(Result, "Unable to perform inital website check: http code " + RootDownload.httpCode, Root);
                return Result;
            }

            //robots.txt - always checked
            Result.Checkcounter++;
            // A failed robots.txt download counts as an empty file, which blocks nothing, so a
            // missing file raises no problem.
            URLDownloadResult Robots = DownloadURL(Root + "/robots.txt");
            string RobotsText = Robots.error ? "" : Robots.html;
            if (RobotsBlocksGoogle(RobotsText))
            {
                AddProblem(Result, "Robots.txt might be blocking Google", Root);
            }

            if (Properties.Settings.Default.CheckIfThereIsASiteMap)
            {
                Result.Checkcounter++;
                // Multiline lets ^ match at each line start, so a "Sitemap:" line anywhere, in any
                // case, counts; only without one is /sitemap.xml fetched.
                bool SitemapInRobots = Regex.IsMatch(RobotsText, @"^\s*sitemap\s*:", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                if (!SitemapInRobots && DownloadURL(Root + "/sitemap.xml").error)
                {
                    AddProblem(Result, "No sitemap could be found", Root);
                }
            }

            if (Properties.Settings.Default.CheckIfServerSupportsCompression)
            {
                Result.Checkcounter++;
                // An answer with no Content-Encoding gives an empty string, which contains neither
                // name and is reported; a failed request leaves details unset, and where that is
                // null nothing is reported.
                string ContentEncoding = DownloadURL(Root, "gzip, deflate").details;
                if (ContentEncoding != null && !ContentEncoding.Contains("gzip") && !ContentEncoding.Contains("deflate"))
                {
                    AddProblem(Result, "No server side compression supported", Root);
                }
            }

            if (Properties.Settings.Default.CheckForFavicon)
            {
                Result.Checkcounter++;
                HtmlDocument RootDocument = new HtmlDocument();
                RootDocument.LoadHtml(RootDownload.html);
                // Only rel exactly "icon" or "shortcut icon", after trimming and lower-casing,
                // counts; otherwise /favicon.ico is fetched and only its failure reports.
                bool FaviconLinked = RootDocument.DocumentNode.Descendants("link").Any(l => l.GetAttributeValue("rel", "").Trim().ToLower() == "icon" || l.GetAttributeValue("rel", "").Trim().ToLower() == "shortcut icon");
                if (!FaviconLinked && DownloadURL(Root + "/favicon.ico").error)
                {
                    AddProblem(Result, "No Favicon found", Root);
                }
            }

            //indexed in Google - nothing is reported where the search cannot be reached
            Result.Checkcounter++;
            // The address is the GoogleIndexCheckURL setting followed by the host; only a body
            // holding the quoted text reports, so a null body or any other page does not.
            string SearchAnswer = DownloadURL(Properties.Settings.Default.GoogleIndexCheckURL + URLToCheck.Host).html;
            if (SearchAnswer != null && SearchAnswer.Contains("did not match any documents"))
            {
                AddProblem(Result, "Website not indexed in Google", Root);
            }

            return Result;
        }

        /// <summary>
        /// Downloads one page, gathers its links and content and runs the page checks on it
        /// </summary>
        public URLCheckResultObject PerformCheckOnURL(URLsToCheckObject URLToCheck, dynamic mainWindow)
        {
            _mainWindow = mainWindow;
            URLCheckResultObject Result = new URLCheckResultObject();
            string PageAddress = URLToCheck.URLAddress;

            Result.Checkcounter++;
            URLDownloadResult Page = DownloadURL(PageAddress);
            // Reported whatever the broken-link setting, though still filtered by the ignore
            // lists; NewListOFURLSToCheck and PageContent stay unset on both failure paths.
            if (Page.errorType == "connection")
            {
                Result.didErrorOccur = true;
                AddProblem(Result, "Unable to download webpage - connection error", PageAddress);
                return Result;
            }
            // An http failure always sets didErrorOccur but adds a problem only when broken-link
            // checking is on, filed under directedTo, the address after redirects, so ignore
            // entries must name that address.
            if (Page.error)
            {
                Result.didErrorOccur = true;
                if (Properties.Settings.Default.CheckForBrokenLinks)
                {
                    //the address asked for is the one the linking pages hold
                    AddProblem(Result, "Unable to download webpage: http code " + Page.httpCode, Page.directedTo, null, PageAddress);
                }
                return Result;
            }

            HtmlDocument Document = new HtmlDocument();
            Document.LoadHtml(Page.html);
            // Without a body element the whole document stands in, so the text checks always have
            // a node.
            HtmlNode Body = Document.DocumentNode.SelectSingleNode("//body") ?? Document.DocumentNode;

            Result.NewListOFURLSToCheck = new List<LinkObject>();
            foreach (HtmlNode Link in Document.DocumentNode.Descendants("a"))
            {
                // Every a element in the document counts, not only those in the body; resolving
                // against directedTo makes relative links follow redirects, and AbsoluteURI drops
                // missing hrefs, other hosts and non-http schemes.
                Uri LinkURI = AbsoluteURI(Page.directedTo, Link.GetAttributeValue("href", null), URLToCheck.Host);
                if (LinkURI != null)
                {
                    Result.NewListOFURLSToCheck.Add(new LinkObject()
                    {
                        sourceURL = PageAddress,
                        destinationURL = LinkURI.GetLeftPart(UriPartial.Query).TrimEnd('/'),
                        anchorText = HtmlEntity.DeEntitize(Link.InnerText).Trim()
                    });
                }
            }

            string BodyText = VisibleText(Body, null);
            // Sentences split at every '.', '!' or '?', decimals included: "costs 3.5 now." gives
            // "costs 3" and "5 now". A blank title or description is stored as null.
            Result.PageContent = new PageContentObject()
            {
                sourceURL = PageAddress,
                pageContent = BodyText,
                pageSentances = BodyText.Split(new char[] { '.', '!', '?' }).Select(s => s.Trim()).Where(s => s.Length > 0).ToList(),
                titleTag = NullIfEmpty(Document.DocumentNode.Descendants("title").Select(t => HtmlEntity.DeEntitize(t.InnerText).Trim()).FirstOrDefault()),
                descriptionTag = NullIfEmpty(MetaContent(Document, "name", "description"))
            };

            // Words keeps repeats for the count and density checks; BodyWords is the set the
            // relevance checks look words up in.
            List<string> Words = WordsOf(BodyText);
            HashSet<string> BodyWords = new HashSet<string>(Words);

            string Title = Result.PageContent.titleTag;
            // The length and relevance checks below need a title, so a page without one gets at
            // most the missing-title problem.
            if (Properties.Settings.Default.CheckIfTitleIsPresent)
            {
                Result.Checkcounter++;
                if (Title == null)
                {
                    AddProblem(Result, "No title tag present", PageAddress);
                }
            }
            if (Title != null && Properties.Settings.Default.CheckIfTitleTagIsCorrectLength)
            {
                Result.Checkcounter++;
                // Lengths 10 to 70 pass, bounds included; a 9 or 71 character title is reported.
                if (Title.Length < 10 || Title.Length > 70)
                {
                    AddProblem(Result, "Title tag is incorrect length", PageAddress, new CheckTitleObject() { titleLength = Title.Length, titleContents = Title });
                }
            }
            if (Title != null && Properties.Settings.Default.CheckIfTitleTagMatchesPageContent)
            {
                Result.Checkcounter++;
                // Only title words of four or more letters are tried: "Best Pizza in Town" passes
                // if best, pizza or town is in the body, while "My Cat" is always reported.
                if (!RelatesTo(Title, BodyWords))
                {
                    AddProblem(Result, "Title tag appears to not be relevent to page content", PageAddress, new CheckTitleObject() { titleLength = Title.Length, titleContents = Title });
                }
            }

            string Description = Result.PageContent.descriptionTag;
            if (Properties.Settings.Default.CheckIfDescriptionTagIsPresent)
            {
                Result.Checkcounter++;
                if (Description == null)
                {
                    AddProblem(Result, "No description tag present", PageAddress);
                }
            }
            if (Description != null && Properties.Settings.Default.CheckIfDescriptionTagIsCorrectLength)
            {
                Result.Checkcounter++;
                // Lengths 50 to 160 pass, bounds included.
                if (Description.Length < 50 || Description.Length > 160)
                {
                    AddProblem(Result, "Description tag is incorrect length", PageAddress, new CheckDescriptionObject() { descriptionLength = Description.Length, descriptionContents = Description });
                }
            }
            if (Description != null && Properties.Settings.Default.CheckIfDescriptionTagMatchesPageContent)
            {
                Result.Checkcounter++;
                if (!RelatesTo(Description, BodyWords))
                {
                    AddProblem(Result, "Description tag appears to not be relevent to page content", PageAddress, new CheckDescriptionObject() { descriptionLength = Description.Length, descriptionContents = Description });
                }
            }

            HtmlNode H1 = Document.DocumentNode.Descendants("h1").FirstOrDefault();
            if (Properties.Settings.Default.CheckIfH1TagIsPresent)
            {
                Result.Checkcounter++;
                if (H1 == null)
                {
                    AddProblem(Result, "H1 tag not present", PageAddress);
                }
            }
            if (H1 != null && Properties.Settings.Default.CheckIfH1TagMatchesPageContent)
            {
                Result.Checkcounter++;
                //the H1 is matched against the rest of the page, not itself
                string H1Text = HtmlEntity.DeEntitize(H1.InnerText).Trim();
                // VisibleText skips each text node under the H1, so its own words are not in the
                // set it is matched against.
                if (!RelatesTo(H1Text, new HashSet<string>(WordsOf(VisibleText(Body, H1)))))
                {
                    AddProblem(Result, "H1 does not match page content", PageAddress, new CheckH1Object() { h1Contents = H1Text });
                }
            }

            if (Properties.Settings.Default.CheckForAltTagsOnImage)
            {
                Result.Checkcounter++;
                // An image counts when alt is missing or blank; its src, or an empty string
                // without one, is listed, so repeated sources appear more than once.
                List<string> ImagesWithoutAlt = Document.DocumentNode.Descendants("img").Where(i => i.GetAttributeValue("alt", "").Trim().Length == 0).Select(i => i.GetAttributeValue("src", "")).ToList();
                if (ImagesWithoutAlt.Count > 0)
                {
                    AddProblem(Result, "No Alt on image(s)", PageAddress, ImagesWithoutAlt);
                }
            }

            if (Properties.Settings.Default.CheckPageLoadTime)
            {
                Result.Checkcounter++;
                // downloadTime is in seconds and starts after the crawl delay wait; strictly over
                // 3 reports, rounded to two places, 3.456 becoming 3.46.
                if (Page.downloadTime > 3)
                {
                    AddProblem(Result, "Response from server is over 3 seconds", PageAddress, Math.Round(Page.downloadTime, 2));
                }
            }

            if (Properties.Settings.Default.CheckPageContentIsItThin)
            {
                Result.Checkcounter++;
                if (Words.Count < 300)
                {
                    AddProblem(Result, "Page seems to lack content", PageAddress);
                }
            }

            if (Properties.Settings.Default.CheckPageContentIsASafeKeywordDensity)
            {
                Result.Checkcounter++;
                // Only words of four or more letters are grouped, but each density is a percentage
                // of all words: of 200 words, "pizza" 12 times is 6% and reported, 10 times is 5%
                // and not; highest come first.
                if (Words.Count >= 100)
                {
                    List<KeyValuePair<string, double>> KeywordDensities = Words.Where(w => w.Length >= 4).GroupBy(w => w)
                        .Select(g => new KeyValuePair<string, double>(g.Key, g.Count() * 100.0 / Words.Count))
                        .Where(k => k.Value > 5).OrderByDescending(k => k.Value).ToList();
                    if (KeywordDensities.Count > 0)
                    {
                        AddProblem(Result, "Keyword density seems too high", PageAddress, KeywordDensities);
                    }
                }
            }

            if (Properties.Settings.Default.CheckIfURLIsRelevantToPage)
            {
                Result.Checkcounter++;
                string[] WordsLeftOut = { "html", "htm", "php", "aspx", "index" };
                // The requested path is unescaped, lower-cased and split at '/', '-', '_' and '.',
                // keeping all-letter pieces of four or more outside the left-out list:
                // "/menu/pizza-margherita.html" gives menu, pizza, margherita. The root path
                // yields none and never reports.
                List<string> URLWords = Uri.UnescapeDataString(new Uri(PageAddress).AbsolutePath).ToLower().Split('/', '-', '_', '.')
                    .Where(w => Regex.IsMatch(w, @"^\p{L}{4,}$") && !WordsLeftOut.Contains(w)).ToList();
                if (URLWords.Count > 0 && !URLWords.Any(w => BodyWords.Contains(w)))
                {
                    AddProblem(Result, "URL appears to differ from page content", PageAddress);
                }
            }

            if (Properties.Settings.Default.CheckForNoIndexTags)
            {
                Result.Checkcounter++;
                // Only the first meta named robots is read; content such as "NOINDEX, follow"
                // reports.
                string Robots = MetaContent(Document, "name", "robots");
                if (Robots != null && Robots.ToLower().Contains("noindex"))
                {
                    AddProblem(Result, "Page contains a no index tag", PageAddress);
                }
            }

            if (Properties.Settings.Default.CheckForSocialContentTagsIfShareButtonsArePresent)
            {
                Result.Checkcounter++;
                string[] ShareButtons = { "facebook.com/sharer", "twitter.com/share", "twitter.com/intent/tweet" };
                // Share links are found by lower-cased href substring; the Open Graph and Twitter
                // tags are then sought separately, so a page can get both problems.
                if (Document.DocumentNode.Descendants("a").Any(a => ShareButtons.Any(b => a.GetAttributeValue("href", "").ToLower().Contains(b))))
                {
                    List<HtmlNode> MetaTags = Document.DocumentNode.Descendants("meta").ToList();
                    if (!MetaTags.Any(m => m.GetAttributeValue("property", "").ToLower().StartsWith("og:")))
                    {
                        AddProblem(Result, "Facebook meta tags missing", PageAddress);
                    }
                    if (!MetaTags.Any(m => m.GetAttributeValue("name", "").ToLower().StartsWith("twitter:")))
                    {
                        AddProblem(Result, "Twitter meta tags missing", PageAddress);
                    }
                }
            }

            if (Properties.Settings.Default.CheckForJSMinification)
            {
                Result.Checkcounter++;
                // Inline scripts have no src and AbsoluteURI returns null for them, so only
                // external same-host files are examined.
                List<string> NonMinifiedJS = NonMinifiedFiles(Document.DocumentNode.Descendants("script").Select(n => n.GetAttributeValue("src", null)), Page.directedTo, URLToCheck.Host);
                if (NonMinifiedJS.Count > 0)
                {
                    AddProblem(Result, "Non-minified external JS found", PageAddress, NonMinifiedJS);
                }
            }

            if (Properties.Settings.Default.CheckForCSSMinification)
            {
                Result.Checkcounter++;
                // "alternate stylesheet" does not equal "stylesheet" and is not examined.
                List<string> NonMinifiedCSS = NonMinifiedFiles(Document.DocumentNode.Descendants("link").Where(n => n.GetAttributeValue("rel", "").Trim().ToLower() == "stylesheet").Select(n => n.GetAttributeValue("href", null)), Page.directedTo, URLToCheck.Host);
                if (NonMinifiedCSS.Count > 0)
                {
                    AddProblem(Result, "Non-minified external CSS found", PageAddress, NonMinifiedCSS);
                }
            }

            return Result;
        }

        /// <summary>
        /// False where the page, the check or the check on that page is ignored
        /// </summary>
        public bool NotOnIgnoreList(string issue, string url)
        {
            // All three are exact, case-sensitive list lookups; _mainWindow must hold these lists,
            // so a PerformCheck method must have run first.
            if (((List<string>)_mainWindow.PagesToIgnore).Contains(url))
            {
                return false;
            }
            if (((List<string>)_mainWindow.ChecksToIgnore).Contains(issue))
            {
                return false;
            }
            // The pair is page then issue, the page being the address AddProblem files under, e.g.
            // the root with "No Favicon found".
            if (((List<KeyValuePair<string, string>>)_mainWindow.CheckOnPagesToIgnore).Contains(new KeyValuePair<string, string>(url, issue)))
            {
                return false;
            }
            return true;
        }

        private void AddProblem(URLCheckResultObject Result, string Issue, string URLAddress, object Details = null, string URLAddressBeforeRedirect = null)
        {
            // A filtered problem is dropped, but its check already rose in Checkcounter.
            if (NotOnIgnoreList(Issue, URLAddress))
            {
                Result.SEOProblemList.Add(new SEOProblem() { URLAddress = URLAddress, Issue = Issue, details = Details, URLAddressBeforeRedirect = URLAddressBeforeRedirect });
            }
        }

        /// <summary>
        /// Downloads an address once the crawl delay allows it
        /// error is set with errorType "connection" where no answer came, "http" where the status was not success
        /// details holds the answer's Content-Encoding
        /// </summary>
        private URLDownloadResult DownloadURL(string URLAddress, string AcceptEncoding = null)
        {
            // Every fetch, robots.txt, sitemap, favicon, search and each JS or CSS file included,
            // blocks here until a request is allowed.
            CrawlConnectionManager.CanWeSentRequestYet();

            URLDownloadResult Download = new URLDownloadResult() { URLBeforeRedirect = URLAddress, directedTo = URLAddress };
            Stopwatch Timer = Stopwatch.StartNew();
            try
            {
                using (HttpRequestMessage Request = new HttpRequestMessage(HttpMethod.Get, URLAddress))
                {
                    if (AcceptEncoding != null)
                    {
                        Request.Headers.Add("Accept-Encoding", AcceptEncoding);
                    }
                    // The caller's thread blocks on .Result; the default handler follows
                    // redirects, so RequestMessage.RequestUri below is the final address.
                    using (HttpResponseMessage Response = Client.SendAsync(Request).Result)
                    {
                        Download.httpCode = ((int)Response.StatusCode).ToString();
                        Download.directedTo = Response.RequestMessage.RequestUri.ToString();
                        Download.details = string.Join(",", Response.Content.Headers.ContentEncoding);
                        // The body is read even for non-success answers, so error pages still
                        // arrive in html.
                        Download.html = Response.Content.ReadAsStringAsync().Result;
                        if (!Response.IsSuccessStatusCode)
                        {
                            Download.error = true;
                            Download.errorType = "http";
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, from a malformed address to a refused connection or the timeout,
                // becomes a connection error.
                Download.error = true;
                Download.errorType = "connection";
            }
            Download.downloadTime = Timer.Elapsed.TotalSeconds;
            return Download;
        }

        /// <summary>
        /// Downloads the files on the page's host whose names lack ".min."
        /// A file of more than 10 lines averaging under 100 characters a line is not minified
        /// </summary>
        private List<string> NonMinifiedFiles(IEnumerable<string> FileLinks, string PageAddress, string Host)
        {
            List<string> NonMinified = new List<string>();
            foreach (string FileLink in FileLinks)
            {
                Uri FileURI = AbsoluteURI(PageAddress, FileLink, Host);
                // Skips unresolvable or other-host links, names whose last segment holds ".min.",
                // and files already flagged.
                if (FileURI == null || FileURI.Segments.Last().Contains(".min.") || NonMinified.Contains(FileURI.AbsoluteUri))
                {
                    continue;
                }
                URLDownloadResult File = DownloadURL(FileURI.AbsoluteUri);
                if (File.error)
                {
                    continue;
                }
                string[] Lines = File.html.Split('\n');
                // Lines are newlines plus one and the length includes them: 20 lines in 1,000
                // characters averages 50 and is flagged, in 5,000 averages 250 and passes; 10
                // lines or fewer never are.
                if (Lines.Length > 10 && File.html.Length / (double)Lines.Length < 100)
                {
                    NonMinified.Add(FileURI.AbsoluteUri);
                }
            }
            return NonMinified;
        }

        /// <summary>
        /// The lower case runs of letters in a text
        /// </summary>
        private static List<string> WordsOf(string Text)
        {
            // Letters only, lower-cased first: "Don't stop 24/7" gives don, t and stop.
            return Regex.Matches(Text.ToLower(), @"\p{L}+").Cast<Match>().Select(m => m.Value).ToList();
        }

        /// <summary>
        /// A tag relates to the page where one of its words of four or more letters is on the page
        /// </summary>
        private static bool RelatesTo(string Tag, HashSet<string> PageWords)
        {
            // Words under four letters never match, so a tag of only short words never relates.
            return WordsOf(Tag).Any(w => w.Length >= 4 && PageWords.Contains(w));
        }

        /// <summary>
        /// True where a group for all agents or for Googlebot disallows the whole site
        /// </summary>
        private static bool RobotsBlocksGoogle(string RobotsText)
        {
            // GroupForGoogle says the current group names all agents or Googlebot; ReadingAgents
            // says the last field line was user-agent, so consecutive agent lines share a group.
            bool GroupForGoogle = false;
            bool ReadingAgents = false;
            foreach (string RobotsLine in RobotsText.Split('\n'))
            {
                // Text after '#' is dropped; lines without a colon, blank ones included, are
                // skipped without ending an agent run.
                string Line = RobotsLine.Split('#')[0];
                int Colon = Line.IndexOf(':');
                if (Colon < 0)
                {
                    continue;
                }
                string Field = Line.Substring(0, Colon).Trim().ToLower();
                // Trimming also removes a '\r' left by Windows line ends.
                string Value = Line.Substring(Colon + 1).Trim().ToLower();
                if (Field == "user-agent")
                {
                    //user-agent lines after a rule start a new group
                    if (!ReadingAgents)
                    {
                        // With "User-agent: googlebot", "Allow: /", "User-agent: bingbot",
                        // "Disallow: /", the bingbot line resets the group, so the result is
                        // false.
                        GroupForGoogle = false;
                    }
                    ReadingAgents = true;
                    GroupForGoogle = GroupForGoogle || Value == "*" || Value == "googlebot";
                }
                else
                {
                    ReadingAgents = false;
                    if (GroupForGoogle && Field == "disallow" && Value == "/")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The absolute http(s) address of a link on the given host, or null
        /// </summary>
        private static Uri AbsoluteURI(string PageAddress, string Link, string Host)
        {
            Uri LinkURI;
            // PageAddress must be absolute or new Uri throws; "#top" resolves to the page itself,
            // and mailto: links resolve but fail the scheme test.
            if (Link == null || !Uri.TryCreate(new Uri(PageAddress), HtmlEntity.DeEntitize(Link).Trim(), out LinkURI))
            {
                return null;
            }
            // Hosts match exactly, ignoring case, so a www or other subdomain counts as another
            // site.
            if ((LinkURI.Scheme != Uri.UriSchemeHttp && LinkURI.Scheme != Uri.UriSchemeHttps) || !LinkURI.Host.Equals(Host, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return LinkURI;
        }

        /// <summary>
        /// The lower case text a visitor sees under the node - no script or style
        /// </summary>
        private static string VisibleText(HtmlNode Node, HtmlNode NodeToLeaveOut)
        {
            StringBuilder Text = new StringBuilder();
            foreach (HtmlTextNode TextNode in Node.Descendants().OfType<HtmlTextNode>())
            {
                // Text under script, style or the node to leave out is skipped; comments are not
                // text nodes, and null leaves out nothing.
                if (!TextNode.Ancestors().Any(a => a.Name == "script" || a.Name == "style" || a == NodeToLeaveOut))
                {
                    // The space keeps adjacent elements apart: "<p>a</p><p>b</p>" gives "a b" once
                    // whitespace runs collapse.
                    Text.Append(HtmlEntity.DeEntitize(TextNode.Text)).Append(' ');
                }
            }
            return Regex.Replace(Text.ToString(), @"\s+", " ").Trim().ToLower();
        }

        private static string MetaContent(HtmlDocument Document, string AttributeName, string AttributeValue)
        {
            // No matching meta gives null; a match without content gives an empty string.
            HtmlNode Meta = Document.DocumentNode.Descendants("meta").FirstOrDefault(m => m.GetAttributeValue(AttributeName, "").Trim().Equals(AttributeValue, StringComparison.OrdinalIgnoreCase));
            return Meta == null ? null : HtmlEntity.DeEntitize(Meta.GetAttributeValue("content", "")).Trim();
        }

        private static string NullIfEmpty(string Value)
        {
            return string.IsNullOrEmpty(Value) ? null : Value;
        }
    }
}
