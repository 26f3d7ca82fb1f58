/*
 * Drives the main window of a website checker: it loads saved ignore lists, checks for a network
 * connection, and on request crawls a site from a start URL using a configurable number of worker
 * tasks that share a locked queue of URLs. Each worker runs the page checks through Checker,
 * records links into InternalLinkingStructure and page text into PagesContent, and posts the
 * problems it finds to the results grid through the dispatcher. Only after every worker has
 * finished, and only when no stop was requested, do cross-page checks compare the collected pages
 * for duplicate content, irrelevant anchor text and duplicate title or description tags. A
 * separate task refreshes the counters and run time every half second until the run ends or is
 * stopped. The grid rows feed the detail and fix windows and the CSV, HTML and PDF exports.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        //stop button trigger
        public CancellationToken ct;
        /// <summary>
        /// Set by the crawl task once every worker has completed or a stop was requested. Together
        /// with EndOfSecondaryCheck it tells the GUI update task when to log completion and exit.
        /// </summary>
        public bool EndOfCheck = false;
        /// <summary>
        /// Set only after the cross-page checks finish. On a stopped run it stays false, so the GUI
        /// update task leaves through its cancellation branch instead of its completion branch.
        /// </summary>
        public bool EndOfSecondaryCheck = false;

        /// <summary>
        /// Workers increment this atomically, once per URL checked. The value each worker gets back
        /// becomes that result's URLID, and the GUI task shows the running total.
        /// </summary>
        public int PagesCrawledCounter = 0;
        /// <summary>
        /// Adds up the check counts that Checker reports, plus one for each page pair compared in
        /// the cross-page checks. It is reset at the start of each run.
        /// </summary>
        public int ChecksPerformedCounter = 0;

        private bool InitalSiteCheck = false;
        /// <summary>
        /// Static so that it can be set from outside this instance. The background connection check
        /// polls it once a second and does nothing until it becomes true.
        /// </summary>
        public static Boolean LoadedMainWindow = false;

        /// <summary>
        /// Replaced at the start of every run, so a stop left over from an earlier run cannot
        /// cancel the new one. StopCheck cancels whichever source is current.
        /// </summary>
        public CancellationTokenSource tokenSource = new CancellationTokenSource();

        /// <summary>
        /// Holds every link reported by the page checks during a run, with its source URL,
        /// destination URL and anchor text. It is rebuilt for each run and read by the anchor-text
        /// check and by the unreachable-page and anchor-text windows.
        /// </summary>
        public ConcurrentBag<LinkObject> InternalLinkingStructure = new ConcurrentBag<LinkObject>();
        /// <summary>
        /// Holds the text, sentences, title and description of each downloaded page, with one entry
        /// per sourceURL. The duplicate checks compare every entry with every other entry.
        /// </summary>
        public ConcurrentBag<PageContentObject> PagesContent = new ConcurrentBag<PageContentObject>();

        /// <summary>
        /// These lists are loaded from JSON files in the working directory by loadIgnores. They
        /// keep their empty defaults when a file is absent.
        /// </summary>
        public List<string> PagesToIgnore = new List<string>();
        public List<string> ChecksToIgnore = new List<string>();

        /// <summary>
        /// Pairs of strings loaded from CheckOnPagesToIgnore.json and kept exactly as stored.
        /// </summary>
        public List<KeyValuePair<string, string>> CheckOnPagesToIgnore = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Main constructor
        /// loads the ignores and checks the internet connection
        /// </summary>
        public MainWindow()
        {
            //load normal GUI
            InitializeComponent();

            //Set the concurrent connections to a high level
            ServicePointManager.DefaultConnectionLimit = 1000;

            // The ignores are read before the connection check and the intro window start. This
            // call also fills the URL box with the last address that CheckSEOButtonRun saved.
            loadIgnores();

            //We need to kill if there is no internet connection
            CheckForInternetConnection();

            // The intro window is shown and the application's main window is hidden, so the intro
            // is what the user sees first.
            IntroWindow intro = new IntroWindow();
            intro.IntroBrowser.Navigate("https://intro.example/free-software/intro-page?software=seo-checker");
            intro.Show();
            (Application.Current.MainWindow).Hide();

        }

        /// <summary>
        /// Checks to ensure internet connection present
        /// Bing used to avoid blocks and bans
        /// </summary>
        public void CheckForInternetConnection()
        {
            // The check runs on a pool thread so that the constructor returns at once. The wait
            // loop below blocks only that pool thread.
            Task.Run(() =>
            {
                //ensure the window has loaded first
                do
                {
                    // Polls every second because the error dialog below needs the main window to
                    // exist and be loaded before it can be shown.
                    Thread.Sleep(1000);
                } while (LoadedMainWindow == false);

                try
                {
                    //have to use non-passing URL (yet) for this
                    using (var client = new WebClient())
                    {
                        // A non-empty reply counts as a working connection and ends the task
                        // quietly. An empty reply also ends the task with no message, because only
                        // an exception leads to the dialog.
                        if (client.DownloadString("http://www.bing.com").Length > 0)
                        {
                            //internet connection present
                            return;
                        }
                    }
                }
                catch (WebException)
                {
                    //error
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // The dialog is built inside Dispatcher.Invoke because WPF windows can
                        // only be touched from the thread that owns them. The accented colour
                        // scheme is applied before the message box is shown.
                        MahApps.Metro.Controls.MetroWindow window = ((Application.Current.MainWindow) as MahApps.Metro.Controls.MetroWindow);
                        window.MetroDialogOptions.ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented;
                        MahApps.Metro.Controls.Dialogs.DialogManager.ShowMessageAsync(window, "error",
                           "Internet connection must be present"
                        );
                    }));
                }
                catch (Exception)
                {
                    //error
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Any other exception shows the same message as a WebException, so the
                        // user sees one error text whatever the cause.
                        MahApps.Metro.Controls.MetroWindow window = ((Application.Current.MainWindow) as MahApps.Metro.Controls.MetroWindow);
                        window.MetroDialogOptions.ColorScheme = MahApps.Metro.Controls.Dialogs.MetroDialogColorScheme.Accented;
                        MahApps.Metro.Controls.Dialogs.DialogManager.ShowMessageAsync(window, "error",
                            "Internet connection must be present"
                        );
                    }));
                }

            });
        }

        /// <summary>
        /// Loads the saved ignore lists and the last website entered
        /// </summary>
        public void loadIgnores()
        {
            //load ignores into memory - but first ensure exists

            try
            {
                // Each file is read only when it exists, so a missing file leaves that list at its
                // default. The three loads share one try block: if one file fails to read or
                // parse, the loads after it are skipped, the lists loaded before it stay, and the
                // empty catch hides the error.
                if (File.Exists("CheckOnPagesToIgnore.json"))
                {
                    CheckOnPagesToIgnore = JsonConvert.DeserializeObject<List<KeyValuePair<string, string>>>(File.ReadAllText("CheckOnPagesToIgnore.json"));
                }

                if (File.Exists("PagesToIgnore.json"))
                {
                    // Each entry in this file is a plain string, one per ignored page.
                    PagesToIgnore = JsonConvert.DeserializeObject<List<string>>(File.ReadAllText("PagesToIgnore.json"));
                }

                if (File.Exists("ChecksToIgnore.json"))
                {
                    ChecksToIgnore = JsonConvert.DeserializeObject<List<string>>(File.ReadAllText("ChecksToIgnore.json"));
                }
            }
            catch { }

            // This runs outside the try block, so the last address is restored even when an ignore
            // file cannot be read.
            WebsiteURLTextBox.Text = Properties.Settings.Default.LastWebsiteEntered;

        }


        #region "Menu Options"

        private void visitWebPage(object sender, RoutedEventArgs e)
        {
            Process.Start("http://" + Properties.Settings.Default.WebsiteAddress);
        }

        private void showDelays(object sender, RoutedEventArgs e)
        {
        }


        private void showProxies(object sender, RoutedEventArgs e)
        {
        }

        private void showAbout(object sender, RoutedEventArgs e)
        {
        }

        private void exitThis(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void showDebug(object sender, RoutedEventArgs e)
        {
            // The debug and activity log windows are each constructed with this window as their
            // argument. Nothing else happens in these handlers.
            new DebugSettings(this);
        }

        private void showActivityLog(object sender, RoutedEventArgs e)
        {
            new ActivityLogger(this);
        }
        #endregion

        #region "Datagrid Events"




        //for the hyperlink

        /// <summary>
        /// Used to open a hyperlink in the application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DG_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // The hyperlink's NavigateUri is passed to the system to open. Selection is then
            // cleared and the grid refreshed, so the clicked row does not stay highlighted.
            Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());
            ResultsGrid.UnselectAllCells();
            ResultsGrid.Items.Refresh();
        }

        /// <summary>
        /// Opens up the window with more details on how to fix a problem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HowToFix(object sender, RoutedEventArgs e)
        {
            // The button sits inside a grid row, so its DataContext is the SEOProblem shown in
            // that row.
            SEOProblem k = ((SEOProblem)(sender as Button).DataContext);

            ResultsGrid.UnselectAllCells();
            ResultsGrid.Items.Refresh();

            // Issues are matched by the start of their Issue text, tried in order, and the first
            // match wins. An issue that matches no branch opens no window.
            if (k.Issue.StartsWith("Website not indexed in Google"))
            {
                new ProblemFixWebsiteNotIndexed(this, k);
            }
            else if (k.Issue.StartsWith("Robots.txt might be blocking Google"))
            {
                new ProblemFixRobotsFile(this, k);
            }
            else if (k.Issue.StartsWith("No sitemap could be found"))
            {
                new ProblemFixSitemap(this, k);
            }
            else if (k.Issue.StartsWith("Unable to perform inital website check - connection error") || k.Issue.StartsWith("Unable to download webpage - connection error"))
            {
                // Both connection-error texts open the same window. This branch must stay ahead of
                // the plain "Unable to download webpage" prefix further down, because that prefix
                // also matches the second text here.
                new ProblemFixConnection(this, k);
            }
            else if (k.Issue.StartsWith("Unable to perform inital website check: http code"))
            {
                // This text shares its "Unable to perform inital website check" start with the
                // connection-error text above. The colon after "check" is what tells the two
                // apart.
                new ProblemFixWebServer(this, k);
            }
            else if (k.Issue.StartsWith("No server side compression supported"))
            {
                new ProblemFixCompression(this, k);
            }
            else if (k.Issue.StartsWith("No Favicon found"))
            {
                new ProblemFixFavicon(this, k);
            }
            else if (k.Issue.StartsWith("Non-minified external JS found"))
            {
                // The JS and CSS minification issues differ only by the words JS and CSS, and each
                // opens its own window.
                new ProblemFixJSMinification(this, k);
            }
            else if (k.Issue.StartsWith("Non-minified external CSS found"))
            {
                new ProblemFixCSSMinification(this, k);
            }
            else if (k.Issue.StartsWith("No title tag present"))
            {
                new ProblemFixTitleIsPresent(this, k);
            }
            else if (k.Issue.StartsWith("Title tag is incorrect length"))
            {
                new ProblemFixTitleLength(this, k);
            }
            else if (k.Issue.StartsWith("Title tag appears to not be relevent to page content"))
            {
                new ProblemFixTitleMatchesPageContent(this, k);
            }
            else if (k.Issue.StartsWith("No description tag present"))
            {
                new ProblemFixDescriptionTagIsPresent(this, k);
            }
            else if (k.Issue.StartsWith("Description tag is incorrect length"))
            {
                new ProblemFixDescriptionTagIsCorrectLength(this, k);
            }
            else if (k.Issue.StartsWith("Description tag appears to not be relevent to page content"))
            {
                new ProblemFixDescriptionTagMatchesPageContent(this, k);
            }
            else if (k.Issue.StartsWith("H1 tag not present"))
            {
                new ProblemFixH1TagIsPresent(this, k);
            }
            else if (k.Issue.StartsWith("H1 does not match page content"))
            {
                new ProblemFixH1TagMatchesPageContent(this, k);
            }
            else if (k.Issue.StartsWith("No Alt on image(s)"))
            {
                new ProblemFixAltTagsOnImage(this, k);
            }
            else if (k.Issue.StartsWith("Response from server is over"))
            {
                // The issue text continues past "Response from server is over" with further
                // detail, so only this fixed prefix is tested.
                new ProblemFixPageLoadTime(this, k);
            }
            else if (k.Issue.StartsWith("Page seems to lack content"))
            {
                new ProblemFixContentIsItThin(this, k);
            }
            else if (k.Issue.StartsWith("Keyword density seems too high"))
            {
                new ProblemFixIsASafeKeywordDensity(this, k);
            }
            else if (k.Issue.StartsWith("Facebook meta tags missing"))
            {
                // Facebook and Twitter issues both open the same social tags window.
                new ProblemFixSocialContentTags(this, k);
            }
            else if (k.Issue.StartsWith("Twitter meta tags missing"))
            {
                new ProblemFixSocialContentTags(this, k);
            }
            else if (k.Issue.StartsWith("Unable to download webpage"))
            {
                // This window and the anchor-text window also receive InternalLinkingStructure,
                // the links gathered during the crawl.
                new ProblemFixWebServerForPage(this, k, InternalLinkingStructure);
            }
            else if (k.Issue.StartsWith("Has irrelevant anchor text pointing to it"))
            {
                new ProblemFixIrrelevantAnchorText(this, k, InternalLinkingStructure);
            }
            else if (k.Issue.Contains("appears to have duplicate content"))
            {
                // The duplicate checks use Contains rather than StartsWith, because their issue
                // text begins with "Page " followed by the URL, as built in CheckSEOButtonRun.
                // This window also receives PagesContent.
                new ProblemFixDuplicateContent(this, k, PagesContent);
            }
            else if (k.Issue.StartsWith("URL appears to differ from page content"))
            {
                new ProblemFixIrrelevantURL(this, k);
            }
            else if (k.Issue.StartsWith("Page contains a no index tag"))
            {
                new ProblemFixNoIndexTag(this, k);
            }
            else if (k.Issue.Contains("appears to have a duplicate description tag"))
            {
                // The description and title duplicate texts differ only in the tag word. Each is
                // matched anywhere in the issue, after the "Page <url>" start.
                new ProblemFixDuplicateDescriptionTag(this, k);
            }
            else if (k.Issue.Contains("appears to have a duplicate title tag"))
            {
                new ProblemFixDuplicateTitleTag(this, k);
            }
        }

        /// <summary>
        /// Opens up the window with the options to ignore a problem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IgnoreIssue(object sender, RoutedEventArgs e)
        {
            SEOProblem k = ((SEOProblem)(sender as Button).DataContext);

            // The ignore window receives the row's problem. Selection is cleared after the window
            // is created, whereas HowToFix clears it first.
            new IgnoreOptions(this, k);
            ResultsGrid.UnselectAllCells();
            ResultsGrid.Items.Refresh();
        }

        //unselect all the cells
        private void IdUnselect(object sender, RoutedEventArgs e)
        {
            ResultsGrid.UnselectAllCells();
            ResultsGrid.Items.Refresh();
        }

        private void OpenURL(object sender, RoutedEventArgs e)
        {
            SEOProblem k = ((SEOProblem)(sender as Button).DataContext);

            // Wrapping the text in a Uri normalises the address before it is handed to the system.
            // A malformed URLAddress makes the Uri constructor throw.
            Process.Start(new Uri(k.URLAddress).ToString());
            ResultsGrid.UnselectAllCells();
            ResultsGrid.Items.Refresh();
        }

        #endregion

        #region "Settings events"
        private void showCrawlSettings(object sender, RoutedEventArgs e)
        {
            new CrawlSettings(this);
        }

        private void showChecks(object sender, RoutedEventArgs e)
        {
            new CheckSettings(this);
        }
        #endregion



        /// <summary>
        /// This runs on the dispatcher thread
        /// Prior this would be run only on the main GUI thread - now uses the dispatcher thread
        /// </summary>

        #region GUI Toggle Settings
        private void EnableUsedGUIForRun()
        { //Update the GUI with changed settings
            // Uses Dispatcher.Invoke because it is called at the end of the background crawl task
            // as well as from StopCheck on the UI thread. Invoke from the UI thread runs the
            // action directly.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                MainMenu.IsEnabled = true;               
                CheckSEOButton.IsEnabled = true;              
                StopCheckButton.IsEnabled = false;
                WebsiteURLTextBox.IsEnabled = true;
            }));
        }

        /// <summary>
        /// This runs on the dispatcher thread
        /// Prior this would be run only on the main GUI thread - now uses the dispatcher thread
        /// </summary>
        private void DisableUnusedGUIForRun()
        {
            // Called straight from the button handler on the UI thread, so it sets the controls
            // without the dispatcher. It runs before the background tasks start and resets the
            // labels they later overwrite.
            MainMenu.IsEnabled = false;
            CheckSEOButton.IsEnabled = false;
            StopCheckButton.IsEnabled = true;
            WebsiteURLTextBox.IsEnabled = false;



            PagesCrawled.Content = "Pages crawled: 0";
            ChecksPerformed.Content = "Checks Performed: 0";
            RunDuration.Content = "Run Duration: 0";
            // Logging is switched on here and switched off again by StopCheck.
            Logger.LoggerOn = true;
            Logger.AddToActivityLog("Starting checks...");
        }
        #endregion

        /// <summary>
        /// This is where the code starts to examine a website
        /// </summary>
        #region Main Checker
        private void CheckSEOButtonRun(object sender, RoutedEventArgs e)
        {
            //calc max tasks for concurrent requests to be used
            int MaxTasks = Properties.Settings.Default.ConcurrentRequestTaskCount;

            //to prevent duplicate URL crawling
            ConcurrentBag<string> URlsWeKnownAbout = new ConcurrentBag<string>();

            // Numbers the grid rows of this run. Workers raise it with Interlocked.Increment, the
            // other steps with ++, and each new row takes the new value as its URLID.
            int ProblemID = 0;

            // All run state is reset before the URL is validated.
            EndOfCheck = false;
            EndOfSecondaryCheck = false;
            InitalSiteCheck = false;


            InternalLinkingStructure = new ConcurrentBag<LinkObject>();
            PagesContent = new ConcurrentBag<PageContentObject>();
            // The grid, counters and collected data are cleared before validation, so a rejected
            // address still leaves an empty result table.
            ResultsGrid.Items.Clear();
            PagesCrawledCounter = 0;
            ChecksPerformedCounter = 0;

            //stop button code
            tokenSource = new CancellationTokenSource();
            // ct holds a copy of the token for other code to use. The loops in this method test
            // tokenSource directly.
            ct = tokenSource.Token;

            //check to ensure URL exists etc

            string host = "";

            if (!WebsiteURLTextBox.Text.ToLower().StartsWith("http"))
            {
                WebsiteURLTextBox.Text = "http://" + WebsiteURLTextBox.Text;
            }

            // Parsing the text as a Uri both validates it and extracts the host. The host is used
            // for the DNS lookup and is passed along with every URL to check.
            try
            {
                Uri myUri = new Uri(WebsiteURLTextBox.Text);
                host = myUri.Host;
            }
            catch
            {
                new ShowErrors(this, new List<string>() { "This does not look like a full valid URL", "For example http://www.test.com" });
                return;
            }
            try
            {
                // A host that does not resolve stops the run here, before settings are saved and
                // before any control is disabled.
                System.Net.Dns.GetHostEntry(host);
            }
            catch (Exception)
            {
                new ShowErrors(this, new List<string>() { "DNS error - this does not appear to be a valid domain name", "For example http://www.test.com" });
                return;
            }

            //Save our last website that we entered
            Properties.Settings.Default.LastWebsiteEntered = WebsiteURLTextBox.Text;
            // The text is saved before the trailing slash is trimmed, so the stored value keeps
            // the form that was accepted.
            Properties.Settings.Default.Save();

            DisableUnusedGUIForRun();

            if (WebsiteURLTextBox.Text.EndsWith("/"))
            {
                WebsiteURLTextBox.Text = WebsiteURLTextBox.Text.Substring(0, WebsiteURLTextBox.Text.Length - 1);
            }

            string WebsiteAddress = WebsiteURLTextBox.Text;

            URlsWeKnownAbout.Add(WebsiteURLTextBox.Text);
            URlsWeKnownAbout.Add(WebsiteURLTextBox.Text + "/");

            //----------------------------- start task 1------------


            Task.Run(() =>
            {
                //first check on the root
                Checker MyChecker = new Checker();
                // The site-level check runs once on the root, on this background task, before any
                // worker starts. Its problems reach the grid first.
                URLCheckResultObject URLCheckResults = MyChecker.PerformCheckOnWebsite(new URLsToCheckObject() { URLAddress = WebsiteAddress, Host = host }, this);

                // A plain += is used here because no worker task exists yet to write the counter
                // at the same time.
                ChecksPerformedCounter += URLCheckResults.Checkcounter;

                //add results -could be null
                foreach (SEOProblem k in URLCheckResults.SEOProblemList)
                {
                    ProblemID++;
                    k.URLID = ProblemID;
                    InsertProblemIntoDataGrid(k);
                }

                List<URLsToCheckObject> UrlsToCrawl = new List<URLsToCheckObject>();
                // The root is also queued, so the workers run the page-level check on it as well.
                // That check's links are what start the crawl.
                UrlsToCrawl.Add(new URLsToCheckObject() { URLAddress = WebsiteAddress, Host = host });

                //start checking URLS
                List<Task> TaskList = new List<Task>();

                //This code loops the task processing for the number of MaxTasks
                for (int i = 0; i < MaxTasks; i++)
                {
                    //create the task
                    Task t = Task.Factory.StartNew(() =>
                    {

                        //This is the concurrent task
                        int AttemptCounter = 0;

                        //keeps looping until the tokenSource is canceled - ie the stop button pressed
                        while (true)
                        {
                            // Each of the MaxTasks workers repeats these steps: take the first
                            // queued URL, check it, record its links and content, queue link
                            // targets not seen before, then post its problems. The stop test is
                            // repeated after the check and before posting, so a stop is noticed
                            // within one page.
                            if (tokenSource.IsCancellationRequested)
                            {
                                break;
                            }

                            URLsToCheckObject URLAddressToCrawl = null;
                            URLCheckResultObject URL_CheckResults;

                            // The queue is a plain List, so every read and write of it happens
                            // under this lock. The same lock also guards the test-then-add on
                            // URlsWeKnownAbout below.
                            lock (UrlsToCrawl)
                            {
                                try
                                {
                                    // First throws InvalidOperationException on an empty list. The
                                    // catch treats that as "the queue is empty for now".
                                    URLAddressToCrawl = UrlsToCrawl.First<URLsToCheckObject>();
                                    UrlsToCrawl.RemoveAt(0);
                                    // Reset on every successful take, so only consecutive empty
                                    // reads count toward giving up.
                                    AttemptCounter = 0;
                                }
                                catch
                                {
                                    //we have an empty list - means need to wait as other tasks are running so we can add to this
                                    if (AttemptCounter < 6)
                                    {
                                        //has to reach this 5 times but then it stops the task
                                        AttemptCounter++;
                                        // Monitor.Wait releases the lock while it waits, so other
                                        // workers can take or add URLs, and it returns after at
                                        // most 500 ms. The continue then goes back to the stop
                                        // test. Tracing the counter from 0: six empty reads each
                                        // wait, and the seventh consecutive empty read breaks out.
                                        Monitor.Wait(UrlsToCrawl, 500);
                                        continue;
                                    }
                                    else
                                    {
                                        // Breaking ends this worker's task, and the crawl task's
                                        // wait loop then sees that task as completed.
                                        break;
                                    }
                                }
                            }

                            // A new Checker is created for each URL. The root check used its own
                            // instance.
                            Checker MyConcurrentChecker = new Checker();
                            // The check runs outside the lock, so workers download and check pages
                            // in parallel.
                            URL_CheckResults = MyConcurrentChecker.PerformCheckOnURL(URLAddressToCrawl, this);

                            // If a stop arrives while a page is being checked, that page's results
                            // are dropped without being recorded.
                            if (tokenSource.IsCancellationRequested)
                            {
                                break;
                            }

                            //add to internal structure
                            if (URL_CheckResults.NewListOFURLSToCheck != null)
                            {
                                // Every link is kept, including repeats and links to pages already
                                // known. Only the crawl queue is deduplicated.
                                foreach (LinkObject k in URL_CheckResults.NewListOFURLSToCheck)
                                {
                                    InternalLinkingStructure.Add(k);
                                }
                            }

                            if (URL_CheckResults.PageContent != null && URL_CheckResults.didErrorOccur == false)
                            {
                                // Content is kept only for pages that downloaded without error and
                                // have non-empty text.
                                if (URL_CheckResults.PageContent.pageContent != null && URL_CheckResults.PageContent.pageContent.Length > 0)
                                {
                                    //we have some content
                                    //check to ensure we don't have it already in there
                                    bool Found = false;
                                    // A linear scan over the bag's current contents. The first
                                    // entry stored for a sourceURL is the one that stays.
                                    foreach (PageContentObject k in PagesContent)
                                    {
                                        if (k.sourceURL == URL_CheckResults.PageContent.sourceURL)
                                        {
                                            //we have already found this before... 
                                            Found = true;
                                        }
                                    }
                                    if (Found == false)
                                    {
                                        PagesContent.Add(URL_CheckResults.PageContent);
                                    }
                                }
                            }

                            // The incremented count serves both as the progress figure and as the
                            // URLID of this result.
                            URL_CheckResults.URLID = Interlocked.Increment(ref PagesCrawledCounter);

                            Interlocked.Add(ref ChecksPerformedCounter, URL_CheckResults.Checkcounter);

                            // The log line is written after the page has been checked, not before.
                            Logger.AddToActivityLog("Checking " + URLAddressToCrawl.URLAddress + "....");

                            //add to list of URLS to crawl

                            if (URL_CheckResults.NewListOFURLSToCheck != null)
                            {
                                foreach (LinkObject l in URL_CheckResults.NewListOFURLSToCheck)
                                {
                                    string DestinationURLToTest = l.destinationURL;

                                    if (DestinationURLToTest.EndsWith("/"))
                                    {
                                        DestinationURLToTest = DestinationURLToTest.Substring(0, DestinationURLToTest.Length - 1);
                                    }

                                    lock (UrlsToCrawl)
                                    {
                                        // The test and the add happen under the queue lock, so two
                                        // workers cannot both queue the same URL.
                                        if (!URlsWeKnownAbout.Contains(DestinationURLToTest)) //unlikely to find /2 duplication here
                                        {
                                            URlsWeKnownAbout.Add(DestinationURLToTest);
                                            // New URLs go to the end of the queue and are taken
                                            // from the front, so the crawl moves outward from the
                                            // root level by level.
                                            UrlsToCrawl.Add(new URLsToCheckObject() { URLAddress = DestinationURLToTest, Host = host });
                                        }
                                    }

                                }
                            }

                            // Clears this result's reference to the link list once the links have
                            // been recorded and queued.
                            URL_CheckResults.NewListOFURLSToCheck = null;

                            //this code ddded as if the Canceltoken was held at a low crawl depth - and a lot
                            //of content - it would not stop - this now catches that occurrence
                            if (tokenSource.IsCancellationRequested)
                            {
                                break;
                            }

                            //add to the datagrid - has to be done on main GUI thread
                            foreach (SEOProblem k in URL_CheckResults.SEOProblemList)
                            {
                                // Interlocked is used here because several workers post problems
                                // at the same time.
                                k.URLID = Interlocked.Increment(ref ProblemID);
                                InsertProblemIntoDataGrid(k);
                            }
                        }
                    }, TaskCreationOptions.LongRunning);
                    TaskList.Add(t);
                    // Workers start 100 ms apart, so with 10 tasks the last one starts about one
                    // second after the first.
                    Thread.Sleep(100); //wait to smooth out requests
                }

                //wait until all tasks finish
                while (EndOfCheck == false)
                {
                    // The crawl task polls every 100 ms. With MaxTasks at 0 the task list is
                    // empty, the all-completed test holds at once, and the loop ends on its first
                    // pass.
                    Thread.Sleep(100);
                    Boolean tempEndOfCheck = true;
                    foreach (Task k in TaskList)
                    {
                        if (k.IsCompleted == false)
                        {
                            tempEndOfCheck = false;
                            break;
                        }
                    }

                    // On a stop the loop ends without waiting for workers still inside a page
                    // check. Those workers notice the stop at their next test.
                    if (tokenSource.IsCancellationRequested) //set if stop code pressed
                    {
                        tempEndOfCheck = true;
                    }
                    EndOfCheck = tempEndOfCheck;
                }

                // The cross-page checks need the full set of pages, so they run only after every
                // worker has finished and never after a stop.
                if (EndOfCheck == true && tokenSource.IsCancellationRequested == false)
                {
                    //Perform secondary checks - after all tasks have completed - also no need todo on cancel
                    Logger.AddToActivityLog("Doing end of crawling checks...");

                    //Do content check - page text duplication on Pages Content List

                    if (Properties.Settings.Default.CheckPageContentInternalUniqueness == true)
                    {



                        // Each page is compared with every other page in both directions. For n
                        // pages that is n×n comparisons added to ChecksPerformedCounter, and a
                        // duplicated pair can be reported on both of its pages.
                        foreach (PageContentObject PageContentObjects in PagesContent)
                        {
                            List<string> local_ListOfLinks = new List<string>(); //pages with duplicate content

                            foreach (PageContentObject PageContentObjectsToCompareAgainst in PagesContent)
                            {
                                ChecksPerformedCounter++;
                                // This break leaves only the inner loop. The outer loop goes on
                                // through its remaining pages.
                                if (tokenSource.IsCancellationRequested)
                                {
                                    break;
                                }

                                // A page is never compared with itself, because entries with the
                                // same sourceURL are skipped.
                                if (PageContentObjectsToCompareAgainst.sourceURL != PageContentObjects.sourceURL)
                                {
                                    double local_NotFoundCounter = 0.0;
                                    double local_FoundCounter = 0.0;

                                    // Distinct removes repeated sentences on both sides before
                                    // anything is counted.
                                    String[] local_ComparedPageSentances = PageContentObjectsToCompareAgainst.pageSentances.Distinct().ToArray();
                                    foreach (String PageContentSentance in PageContentObjects.pageSentances.Distinct().ToArray())
                                    {
                                        // A sentence of the current page counts as found when it
                                        // contains any sentence of the compared page as a
                                        // substring. Found and not-found always add up to the
                                        // current page's distinct sentence count.
                                        if (local_ComparedPageSentances.Any(PageContentSentance.Contains))
                                        {
                                            local_FoundCounter++;
                                        }
                                        else
                                        {
                                            local_NotFoundCounter++;
                                        }
                                    }

                                    //Add result


                                    double percentageRequired;

                                    // The threshold depends on the compared page's distinct
                                    // sentence count. 30 sentences need more than 30/1.5 = 20
                                    // found, 100 need more than 50, and 400 need more than 160, so
                                    // longer pages need a smaller share matched.
                                    if (local_ComparedPageSentances.Length <= 50)
                                    {
                                        percentageRequired = (local_ComparedPageSentances.Length / 1.5);
                                    }
                                    else if (local_ComparedPageSentances.Length <= 300)
                                    {
                                        // This is integer division: 101 sentences give a threshold
                                        // of 50, not 50.5.
                                        percentageRequired = (local_ComparedPageSentances.Length / 2);
                                    }
                                    else
                                    {
                                        percentageRequired = (local_ComparedPageSentances.Length / 2.5);
                                    }

                                    // The test is strictly greater, so exactly 20 found against 30
                                    // compared sentences does not count as a duplicate.
                                    if (local_FoundCounter > percentageRequired)
                                    {
                                        local_ListOfLinks.Add(PageContentObjectsToCompareAgainst.sourceURL);
                                    }


                                }
                            }

                            // Adds one row per page, listing every page it duplicates. URLAddress
                            // is the page itself and the issue text starts with "Page ", which is
                            // why HowToFix and Details match it with Contains.
                            if (local_ListOfLinks.Count > 0)
                            {
                                //this is all done on gui thread - on datagrid load
                                ProblemID++;
                                InsertProblemIntoDataGrid(new SEOProblem()
                                {
                                    URLAddress = PageContentObjects.sourceURL,
                                    Issue = "Page " + PageContentObjects.sourceURL + " appears to have duplicate content",
                                    URLID = ProblemID,
                                    details = local_ListOfLinks
                                }
                                                      );
                            }
                        }
                    }

                    //does the off site anchor text relate to the page?

                    if (Properties.Settings.Default.CheckInternalLinkAnchorTextRelevancy == true)
                    {
                        // Keyed by destination URL. Each value collects (linking page, anchor
                        // text) pairs whose anchor words were not found on the destination page.
                        Dictionary<String, List<KeyValuePair<String, String>>> URLLeadingToAnchorText = new Dictionary<String, List<KeyValuePair<String, String>>>();

                        foreach (LinkObject local_InternalLinkingStructureCurrent in InternalLinkingStructure)
                        {
                            // Links with no anchor text are skipped.
                            if (local_InternalLinkingStructureCurrent.anchorText != null && local_InternalLinkingStructureCurrent.anchorText.Length > 0)
                            {
                                List<KeyValuePair<String, String>> local_IssueCapture = new List<KeyValuePair<String, String>>();

                                foreach (PageContentObject local_PageContentCompareAgainst in PagesContent)
                                {
                                    // Pages on the ignore list for this issue are left out, so a
                                    // link pointing to one of them never produces a row.
                                    if (MyChecker.NotOnIgnoreList("Has irrelevant anchor text pointing to it", local_PageContentCompareAgainst.sourceURL))
                                    {
                                        ChecksPerformedCounter++;
                                        //the object if off the source url
                                        if (tokenSource.IsCancellationRequested)
                                        {
                                            // This break leaves only the page loop for the current
                                            // link. The link loop carries on.
                                            break;
                                        }
                                        // Only the page whose URL equals the link's destination is
                                        // tested, so a destination with no stored content yields
                                        // no issue.
                                        if (local_PageContentCompareAgainst.sourceURL == local_InternalLinkingStructureCurrent.destinationURL)
                                        {
                                            // The anchor is lowercased and split on spaces, with
                                            // empty pieces dropped: "Blue  Widgets" gives "blue"
                                            // and "widgets".
                                            String[] local_AnchorTextSplit = (local_InternalLinkingStructureCurrent.anchorText).ToLower().Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                                            Boolean ContentStringFound = false;
                                            foreach (String AnchorTextWord in local_AnchorTextSplit)
                                            {
                                                // An anchor that contains the word "home" is
                                                // accepted without looking at the page.
                                                if (AnchorTextWord.ToLower() == "home")
                                                {
                                                    ContentStringFound = true;
                                                    break; //fast way out on homepages
                                                }
                                                // The match is a plain substring test on the page
                                                // text, so "blue" is found inside "blueberry". One
                                                // matching word is enough.
                                                if (local_PageContentCompareAgainst.pageContent.Contains(AnchorTextWord))
                                                {
                                                    //anchor text found in content - good
                                                    ContentStringFound = true;
                                                }
                                            }

                                            if (ContentStringFound == false)
                                            {
                                                //1 whole word of anchor text has to show up in 1 whole word on the page
                                                KeyValuePair<String, String> URLIssue = new KeyValuePair<string, string>(local_InternalLinkingStructureCurrent.sourceURL, local_InternalLinkingStructureCurrent.anchorText);
                                                // Each pair records the linking page and the full
                                                // original anchor text.
                                                local_IssueCapture.Add(URLIssue);
                                            }
                                        }
                                    }
                                }

                                //merge the issues into a report

                                if (local_IssueCapture.Count > 0)
                                {
                                    //repeated destinationurl items found - add to existing key
                                    if (URLLeadingToAnchorText.ContainsKey(local_InternalLinkingStructureCurrent.destinationURL))
                                    {
                                        //add to existing record
                                        URLLeadingToAnchorText[local_InternalLinkingStructureCurrent.destinationURL].AddRange(local_IssueCapture);
                                    }
                                    else
                                    {
                                        //add new issue to list
                                        URLLeadingToAnchorText.Add(local_InternalLinkingStructureCurrent.destinationURL, new List<KeyValuePair<String, String>>(local_IssueCapture));
                                    }
                                }

                            }
                        }

                        // Links to the same destination have already been merged into one entry,
                        // so each destination gets a single row holding all its pairs. The plain
                        // issue text lets HowToFix match it by prefix.
                        foreach (var k in URLLeadingToAnchorText)
                        {
                            //create report for this page with multiple pages

                            ProblemID++;
                            InsertProblemIntoDataGrid(new SEOProblem()
                            {
                                URLAddress = k.Key,
                                Issue = "Has irrelevant anchor text pointing to it",
                                URLID = ProblemID,
                                details = k.Value
                            }
                                                        );
                        }
                    }

                    // Titles must match exactly after lowercasing: "Home" and "HOME" match, but
                    // "Home " does not. Pages without a title are skipped.
                    if (Properties.Settings.Default.CheckForTitleTagDuplication == true)
                    {
                        //find exact duplicate title tags
                        foreach (PageContentObject local_PageContentObject in PagesContent)
                        {
                            List<KeyValuePair<String, String>> local_ListOfpagesWithErrors = new List<KeyValuePair<String, String>>();

                            foreach (PageContentObject local_PageContentObjectCompareAgainst in PagesContent)
                            {
                                ChecksPerformedCounter++;

                                if (tokenSource.IsCancellationRequested)
                                {
                                    break;
                                }
                                if (local_PageContentObjectCompareAgainst.sourceURL != local_PageContentObject.sourceURL)
                                {
                                    if (local_PageContentObjectCompareAgainst.titleTag != null && local_PageContentObject.titleTag != null)
                                    {
                                        //compare lowercase versions

                                        String Compare1 = local_PageContentObjectCompareAgainst.titleTag.ToLower();
                                        // Both titles are lowercased before the comparison, so
                                        // differences in case alone never separate two titles.
                                        String Compare2 = local_PageContentObject.titleTag.ToLower();
                                        //If have the same title tag - these should be unique issues
                                        if (Compare1 == Compare2)
                                        {
                                            // Each detail pair holds the other page's URL and the
                                            // shared lowercased title.
                                            local_ListOfpagesWithErrors.Add(new KeyValuePair<string, string>(local_PageContentObjectCompareAgainst.sourceURL, local_PageContentObject.titleTag.ToLower()));
                                        }
                                    }
                                }
                            }

                            if (local_ListOfpagesWithErrors.Count > 0)
                            {
                                //add new url
                                ProblemID++;
                                // Adds one row per page. A title shared by three pages gives three
                                // rows, each listing the other two pages.
                                InsertProblemIntoDataGrid(new SEOProblem()
                                {
                                    URLAddress = local_PageContentObject.sourceURL,
                                    Issue = "Page " + local_PageContentObject.sourceURL + " appears to have a duplicate title tag",
                                    URLID = ProblemID,
                                    details = local_ListOfpagesWithErrors
                                }
                                                      );
                            }
                        }
                    }

                    //check for duplicate description tags
                    if (Properties.Settings.Default.CheckForDescriptionTagDuplication == true)
                    {
                        //find exact duplicate description tags
                        foreach (PageContentObject local_PageContentObject in PagesContent)
                        {
                            // Uses the same scheme as the title check, applied to descriptionTag.
                            // Pages with a null description are skipped.
                            List<KeyValuePair<String, String>> local_ListOfpagesWithErrors = new List<KeyValuePair<String, String>>();

                            foreach (PageContentObject local_PageContentObjectCompareAgainst in PagesContent)
                            {
                                ChecksPerformedCounter++;
                                if (tokenSource.IsCancellationRequested)
                                {
                                    break;
                                }
                                if (local_PageContentObjectCompareAgainst.sourceURL != local_PageContentObject.sourceURL)
                                {
                                    if (local_PageContentObjectCompareAgainst.descriptionTag != null && local_PageContentObject.descriptionTag != null)
                                    {
                                        String Compare1 = local_PageContentObjectCompareAgainst.descriptionTag.ToLower();
                                        String Compare2 = local_PageContentObject.descriptionTag.ToLower();

                                        //If have the same description tag - these should be unique issues
                                        if (Compare1 == Compare2)
                                        {
                                            // Each detail pair holds the other page's URL and the
                                            // shared lowercased description.
                                            local_ListOfpagesWithErrors.Add(new KeyValuePair<string, string>(local_PageContentObjectCompareAgainst.sourceURL, local_PageContentObject.descriptionTag.ToLower()));
                                        }
                                    }
                                }
                            }

                            if (local_ListOfpagesWithErrors.Count > 0)
                            {
                                //add new url
                                ProblemID++;
                                InsertProblemIntoDataGrid(new SEOProblem()
                                {
                                    URLAddress = local_PageContentObject.sourceURL,
                                    Issue = "Page " + local_PageContentObject.sourceURL + " appears to have a duplicate description tag",
                                    URLID = ProblemID,
                                    details = local_ListOfpagesWithErrors
                                }
                                                      );
                            }
                        }
                    }
                    // Set only once all the enabled cross-page checks have run. This lets the GUI
                    // update task log completion and exit.
                    EndOfSecondaryCheck = true;
                }

                //Change GUI only if completed the crawl
                EnableUsedGUIForRun();
            }, tokenSource.Token);


            //task for updating the GUI
            Task.Run(() =>
            {
                //gives a better result for duration counter
                DateTime WhenStarted = DateTime.UtcNow;

                //this task updates the gui fields
                do
                {

                    // The GUI task polls every 500 ms and exits as soon as a stop is requested or
                    // both end flags are set. The first refresh comes half a second after the
                    // start.
                    Thread.Sleep(500);
                    if (tokenSource.IsCancellationRequested)
                    {
                        //if stop - update and do end - Application.Current.Dispatcher
                        Logger.AddToActivityLog("Tasks stopped by user");
                        return;
                    }

                    // Both flags are needed, because EndOfCheck alone is already true while the
                    // cross-page checks are still running.
                    if (EndOfCheck == true && EndOfSecondaryCheck == true)
                    {
                        //if stop - update and do end - Application.Current.Dispatcher
                        Logger.AddToActivityLog("SEO check complete.");
                        return;
                    }

                    // The counters are written by background threads and read here, on the UI
                    // thread, through the dispatcher.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        TimeSpan TimeTaken = DateTime.UtcNow - WhenStarted;
                        string h = TimeTaken.Hours.ToString();
                        string m = TimeTaken.Minutes.ToString();
                        string s = TimeTaken.Seconds.ToString();
                        // Each part is padded to two digits: 1 h 5 min 9 s shows as 01:05:09.
                        if (h.Length == 1)
                        {
                            h = "0" + h;
                        }
                        if (m.Length == 1)
                        {
                            m = "0" + m;
                        }
                        if (s.Length == 1)
                        {
                            s = "0" + s;
                        }

                        PagesCrawled.Content = "Pages crawled: " + PagesCrawledCounter.ToString();
                        ChecksPerformed.Content = "Checks Performed: " + ChecksPerformedCounter.ToString();
                        RunDuration.Content = string.Format("Run duration: {0}:{1}:{2}", h, m, s);

                    }));

                } while (true);

            }, tokenSource.Token);
        }
        #endregion

        //Stop method
        private void StopCheck(object sender, RoutedEventArgs e)
        {
            // The stop is logged before logging is switched off. DisableUnusedGUIForRun switches
            // it back on for the next run.
            Logger.AddToActivityLog("Tasks stopped by user");
            Logger.LoggerOn = false;
            // Cancel only sets the flag. A page check already under way finishes before the worker
            // sees the stop, and that page's results are dropped.
            tokenSource.Cancel();
            // The controls come back at once, before the background tasks have ended.
            EnableUsedGUIForRun();
        }

        #region

        /// <summary>
        /// Opens up the window with more details
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Details(object sender, RoutedEventArgs e)
        {
            // The whole lookup is wrapped, so any failure, such as a sender that is not a Button,
            // is ignored and no window opens.
            try
            {



                SEOProblem k = ((SEOProblem)(sender as Button).DataContext);

                ResultsGrid.UnselectAllCells();
                ResultsGrid.Items.Refresh();

                // Uses the same prefix order as HowToFix but opens the details window for the
                // issue instead of the fix window.
                if (k.Issue.StartsWith("Website not indexed in Google"))
                {
                    new ProblemDetailsWebsiteNotIndexed(this, k);
                }

                else if (k.Issue.StartsWith("Robots.txt might be blocking Google"))
                {
                    new ProblemDetailsRobotsFile(this, k);
                }
                else if (k.Issue.StartsWith("No sitemap could be found"))
                {
                    new ProblemDetailsSitemap(this, k);
                }

                else if (k.Issue.StartsWith("Unable to perform inital website check - connection error") || k.Issue.StartsWith("Unable to download webpage - connection error"))
                {
                    new ProblemDetailsConnection(this, k);
                }
                else if (k.Issue.StartsWith("Unable to perform inital website check: http code"))
                {
                    new ProblemDetailsWebServer(this, k);
                }
                else if (k.Issue.StartsWith("No server side compression supported"))
                {
                    new ProblemDetailsCompression(this, k);
                }

                else if (k.Issue.StartsWith("No Favicon found"))
                {
                    new ProblemDetailsFavicon(this, k);
                }
                else if (k.Issue.StartsWith("Non-minified external JS found"))
                {
                    new ProblemDetailsJSMinification(this, k);
                }
                else if (k.Issue.StartsWith("Non-minified external CSS found"))
                {
                    new ProblemDetailsCSSMinification(this, k);
                }

                else if (k.Issue.StartsWith("No title tag present"))
                {
                    new ProblemDetailsTitleIsPresent(this, k);
                }
                else if (k.Issue.StartsWith("Title tag is incorrect length"))
                {
                    new ProblemDetailsTitleLength(this, k);
                }
                else if (k.Issue.StartsWith("Title tag appears to not be relevent to page content"))
                {
                    new ProblemDetailsTitleMatchesPageContent(this, k);
                }

                else if (k.Issue.StartsWith("No description tag present"))
                {
                    new ProblemDetailsDescriptionTagIsPresent(this, k);
                }
                else if (k.Issue.StartsWith("Description tag is incorrect length"))
                {
                    new ProblemDetailsDescriptionTagIsCorrectLength(this, k);
                }
                else if (k.Issue.StartsWith("Description tag appears to not be relevent to page content"))
                {
                    new ProblemDetailsDescriptionTagMatchesPageContent(this, k);
                }

                else if (k.Issue.StartsWith("H1 tag not present"))
                {
                    new ProblemDetailsH1TagIsPresent(this, k);
                }
                else if (k.Issue.StartsWith("H1 does not match page content"))
                {
                    new ProblemDetailsH1TagMatchesPageContent(this, k);
                }

                else if (k.Issue.StartsWith("No Alt on image(s)"))
                {
                    new ProblemDetailsAltTagsOnImage(this, k);
                }

                else if (k.Issue.StartsWith("Response from server is over"))
                {
                    new ProblemDetailsPageLoadTime(this, k);
                }

                else if (k.Issue.StartsWith("Page seems to lack content"))
                {
                    new ProblemDetailsContentIsItThin(this, k);
                }
                else if (k.Issue.StartsWith("Keyword density seems too high"))
                {
                    new ProblemDetailsIsASafeKeywordDensity(this, k);
                }

                else if (k.Issue.StartsWith("Facebook meta tags missing"))
                {
                    new ProblemDetailsSocialContentTags(this, k);
                }
                else if (k.Issue.StartsWith("Twitter meta tags missing"))
                {
                    new ProblemDetailsSocialContentTags(this, k);
                }
                else if (k.Issue.StartsWith("Unable to download webpage"))
                {
                    new ProblemDetailsWebServerForPage(this, k, InternalLinkingStructure);
                }
                else if (k.Issue.StartsWith("Has irrelevant anchor text pointing to it"))
                {
                    new ProblemDetailsIrrelevantAnchorText(this, k, InternalLinkingStructure);
                }
                else if (k.Issue.Contains("appears to have duplicate content"))
                {
                    new ProblemDetailsDuplicateContent(this, k, PagesContent);
                }
                else if (k.Issue.StartsWith("URL appears to differ from page content"))
                {
                    new ProblemDetailsIrrelevantURL(this, k);
                }
                else if (k.Issue.StartsWith("Page contains a no index tag"))
                {
                    new ProblemDetailsNoIndexTag(this, k);
                }
                else if (k.Issue.Contains("appears to have a duplicate description tag"))
                {
                    new ProblemDetailsDuplicateDescriptionTag(this, k);
                }
                else if (k.Issue.Contains("appears to have a duplicate title tag"))
                {
                    new ProblemDetailsDuplicateTitleTag(this, k);
                }



            }
            catch { }
        }
        #endregion

        #region 
        /// <summary>
        /// inserts the problem into the datagrid on main thread
        /// </summary>
        /// <param name="SEOProblem"></param>
        private void InsertProblemIntoDataGrid(SEOProblem SEOProblem)
        {
            // Invoke blocks the calling worker until the row has been added, so rows from one
            // thread arrive in the order they are posted.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Inserting at index 0 keeps the newest problem at the top of the grid.
                ResultsGrid.Items.Insert(0, SEOProblem);
                ResultsGrid.Items.Refresh();
            }));
        }
        #endregion

        /// <summary>
        /// Gives a list of all the ignored pages and issues
        /// </summary>
        #region Ignore classes
        private void showIgnores(object sender, RoutedEventArgs e)
        {
            new IgnoresManager(this);
        }
        #endregion

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The export refuses to run on an empty grid.
            if (ResultsGrid.Items.Count == 0)
            {
                new ShowErrors(this, new List<string>() { "There are no results to export" });
                return;
            }

            // The header cells are quoted. Each row puts URLID as a bare number, passes the URL
            // and issue through Helpers.StringToCSVCell, separates them with commas and ends with
            // CRLF.
            String FileString = "\"ID\",\"URL\",\"Issue\"\r\n";

            //pages with SEO issues
            foreach (SEOProblem k in ResultsGrid.Items)
            {
                // Rows follow the grid's order, newest first. The whole text is built in memory
                // before the save dialog opens.
                FileString += ((k.URLID.ToString() + ",") + Helpers.StringToCSVCell(k.URLAddress) + "," + Helpers.StringToCSVCell(k.Issue) + "\r\n");
            }

            // Create SaveFileDialog 
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // Set filter for file extension and default file extension 
            dlg.FileName = "Results";
            dlg.DefaultExt = ".csv";
            dlg.Filter = "Comma Separated Values (.csv)|*csv";

            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();


            // Write to the selected file 
            if (result == true)
            {
                try
                {
                    // Nothing is written unless the dialog returns true. A write error is shown to
                    // the user instead of being thrown.
                    File.WriteAllText(dlg.FileName, FileString);
                }
                catch (Exception ex)
                {
                    new ShowErrors(this, new List<string>() { "The file could not be saved", ex.Message });
                }
            }

        }

        /// <summary>
        /// Report generator for generating on screen report
        /// </summary>
        #region 

        //report generator
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (ResultsGrid.Items.Count == 0)
            {
                new ShowErrors(this, new List<string>() { "There are no results to export" });
                return;
            }

            // Create SaveFileDialog 
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // Set filter for file extension and default file extension 
            dlg.FileName = "Results";
            dlg.DefaultExt = ".html";
            dlg.Filter = "HTML webpages (.html)|*html";

            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            // A cancelled dialog returns false and ends the handler before any report work starts.
            if (result == false)
            {
                //no dialog saving - no need to generate report
                return;
            }

            //display loading window
            //loading Window and background loading task
            LoaderForm f = new LoaderForm(this);
            // Set by the background task and read after ShowDialog returns. The task sets it
            // before closing the loader, so the value is final by the time it is read.
            string SaveError = null;
            Task.Run(() =>
            {
                try
                {
                    // ReportGenerator builds the HTML from this window. A null result writes
                    // nothing and shows no error.
                    string FileString = ReportGenerator.CreateReportHTML(this);

                    // Write to the selected file 
                    if (result == true && FileString != null)
                    {
                        File.WriteAllText(dlg.FileName, FileString);
                    }
                }
                catch (Exception ex)
                {
                    SaveError = ex.Message;
                }
                // The loader is closed on the UI thread, and closing it ends the modal ShowDialog
                // below.
                Application.Current.Dispatcher.Invoke(new Action(() => { 
                    f.Close();
                }));
            });

            f.Owner = Window.GetWindow(this);
            f.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks this handler until the background task closes the loader, so the
            // error check below runs only after the work is done.
            f.ShowDialog();
            if (SaveError != null)
            {
                new ShowErrors(this, new List<string>() { "The file could not be saved", SaveError });
            }
        }
        #endregion

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (ResultsGrid.Items.Count == 0)
            {
                new ShowErrors(this, new List<string>() { "There are no results to export" });
                return;
            }

            // Create SaveFileDialog 
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // Set filter for file extension and default file extension 
            dlg.FileName = "Results";
            dlg.DefaultExt = ".pdf";
            dlg.Filter = "PDF files (.pdf)|*pdf";

            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            if (result == false)
            {
                //no dialog saving - no need to generate report
                return;
            }

            //display loading window
            //loading Window and background loading task
            LoaderForm f = new LoaderForm(this);
            string SaveError = null;
            Task.Run(() =>
            {
                try
                {
                    // Builds the same HTML report as the HTML export before converting it.
                    string FileString = ReportGenerator.CreateReportHTML(this);

                    // Write to the selected file 
                    if (result == true && FileString != null)
                    {
                        // The HTML is converted to PDF bytes by Pechkin using a default
                        // GlobalConfig, and the bytes are written as a binary file.
                        byte[] data = new Pechkin.SimplePechkin(new Pechkin.GlobalConfig()).Convert(FileString);
                        File.WriteAllBytes(dlg.FileName, data);
                    }
                }
                catch (Exception ex)
                {
                    SaveError = ex.Message;
                }
                Application.Current.Dispatcher.Invoke(new Action(() => { 
                    f.Close();
                }));
            });


            f.Owner = Window.GetWindow(this);
            f.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // As with the HTML export, this blocks until the conversion task closes the loader,
            // and only then is SaveError checked.
            f.ShowDialog();
            if (SaveError != null)
            {
                new ShowErrors(this, new List<string>() { "The file could not be saved", SaveError });
            }
        }

        private void showSubmitBug(object sender, RoutedEventArgs e)
        {
            new SubmitBug(this);
        }
    }
}
