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
        private static readonly HttpClient Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

        //holds the ignore lists
        private dynamic _mainWindow;

        /// <summary>
        /// Checks the website as a whole - run once on the root address
        /// </summary>
        public URLCheckResultObject PerformCheckOnWebsite(URLsToCheckObject URLToCheck, dynamic mainWindow)
        {
            _mainWindow = mainWindow;
            URLCheckResultObject Result = new URLCheckResultObject();
            string Root = URLToCheck.URLAddress;

            Result.Checkcounter++;
            URLDownloadResult RootDownload = DownloadURL(Root);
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
            URLDownloadResult Robots = DownloadURL(Root + "/robots.txt");
            string RobotsText = Robots.error ? "" : Robots.html;
            if (RobotsBlocksGoogle(RobotsText))
            {
                AddProblem(Result, "Robots.txt might be blocking Google", Root);
            }

            if (Properties.Settings.Default.CheckIfThereIsASiteMap)
            {
                Result.Checkcounter++;
                bool SitemapInRobots = Regex.IsMatch(RobotsText, @"^\s*sitemap\s*:", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                if (!SitemapInRobots && DownloadURL(Root + "/sitemap.xml").error)
                {
                    AddProblem(Result, "No sitemap could be found", Root);
                }
            }

            if (Properties.Settings.Default.CheckIfServerSupportsCompression)
            {
                Result.Checkcounter++;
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
                bool FaviconLinked = RootDocument.DocumentNode.Descendants("link").Any(l => l.GetAttributeValue("rel", "").Trim().ToLower() == "icon" || l.GetAttributeValue("rel", "").Trim().ToLower() == "shortcut icon");
                if (!FaviconLinked && DownloadURL(Root + "/favicon.ico").error)
                {
                    AddProblem(Result, "No Favicon found", Root);
                }
            }

            //indexed in Google - nothing is reported where the search cannot be reached
            Result.Checkcounter++;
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
            if (Page.errorType == "connection")
            {
                Result.didErrorOccur = true;
                AddProblem(Result, "Unable to download webpage - connection error", PageAddress);
                return Result;
            }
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
            HtmlNode Body = Document.DocumentNode.SelectSingleNode("//body") ?? Document.DocumentNode;

            Result.NewListOFURLSToCheck = new List<LinkObject>();
            foreach (HtmlNode Link in Document.DocumentNode.Descendants("a"))
            {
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
            Result.PageContent = new PageContentObject()
            {
                sourceURL = PageAddress,
                pageContent = BodyText,
                pageSentances = BodyText.Split(new char[] { '.', '!', '?' }).Select(s => s.Trim()).Where(s => s.Length > 0).ToList(),
                titleTag = NullIfEmpty(Document.DocumentNode.Descendants("title").Select(t => HtmlEntity.DeEntitize(t.InnerText).Trim()).FirstOrDefault()),
                descriptionTag = NullIfEmpty(MetaContent(Document, "name", "description"))
            };

            return Result;
        }

        /// <summary>
        /// False where the page, the check or the check on that page is ignored
        /// </summary>
        public bool NotOnIgnoreList(string issue, string url)
        {
            if (((List<string>)_mainWindow.PagesToIgnore).Contains(url))
            {
                return false;
            }
            if (((List<string>)_mainWindow.ChecksToIgnore).Contains(issue))
            {
                return false;
            }
            if (((List<KeyValuePair<string, string>>)_mainWindow.CheckOnPagesToIgnore).Contains(new KeyValuePair<string, string>(url, issue)))
            {
                return false;
            }
            return true;
        }

        private void AddProblem(URLCheckResultObject Result, string Issue, string URLAddress, object Details = null, string URLAddressBeforeRedirect = null)
        {
            if (NotOnIgnoreList(Issue, URLAddress))
            {
                Result.SEOProblemList.Add(new SEOProblem() { URLAddress = URLAddress, Issue = Issue, details = Details, URLAddressBeforeRedirect = URLAddressBeforeRedirect });
            }
        }

        /// <summary>
        /// Downloads an address once the crawl delay allows it
        /// error is set with errorType "connection" where no answer came, "http" where the status was not success
        /// </summary>
        private URLDownloadResult DownloadURL(string URLAddress, string AcceptEncoding = null)
        {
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
                    using (HttpResponseMessage Response = Client.SendAsync(Request).Result)
                    {
                        Download.httpCode = ((int)Response.StatusCode).ToString();
                        Download.directedTo = Response.RequestMessage.RequestUri.ToString();
                        Download.details = string.Join(",", Response.Content.Headers.ContentEncoding);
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
                Download.error = true;
                Download.errorType = "connection";
            }
            Download.downloadTime = Timer.Elapsed.TotalSeconds;
            return Download;
        }

        /// <summary>
        /// True where a group for all agents or for Googlebot disallows the whole site
        /// </summary>
        private static bool RobotsBlocksGoogle(string RobotsText)
        {
            bool GroupForGoogle = false;
            bool ReadingAgents = false;
            foreach (string RobotsLine in RobotsText.Split('\n'))
            {
                string Line = RobotsLine.Split('#')[0];
                int Colon = Line.IndexOf(':');
                if (Colon < 0)
                {
                    continue;
                }
                string Field = Line.Substring(0, Colon).Trim().ToLower();
                string Value = Line.Substring(Colon + 1).Trim().ToLower();
                if (Field == "user-agent")
                {
                    //user-agent lines after a rule start a new group
                    if (!ReadingAgents)
                    {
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
            if (Link == null || !Uri.TryCreate(new Uri(PageAddress), HtmlEntity.DeEntitize(Link).Trim(), out LinkURI))
            {
                return null;
            }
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
                if (!TextNode.Ancestors().Any(a => a.Name == "script" || a.Name == "style" || a == NodeToLeaveOut))
                {
                    Text.Append(HtmlEntity.DeEntitize(TextNode.Text)).Append(' ');
                }
            }
            return Regex.Replace(Text.ToString(), @"\s+", " ").Trim().ToLower();
        }

        private static string MetaContent(HtmlDocument Document, string AttributeName, string AttributeValue)
        {
            HtmlNode Meta = Document.DocumentNode.Descendants("meta").FirstOrDefault(m => m.GetAttributeValue(AttributeName, "").Trim().Equals(AttributeValue, StringComparison.OrdinalIgnoreCase));
            return Meta == null ? null : HtmlEntity.DeEntitize(Meta.GetAttributeValue("content", "")).Trim();
        }

        private static string NullIfEmpty(string Value)
        {
            return string.IsNullOrEmpty(Value) ? null : Value;
        }
    }
}
