/*
 * Spaces crawl requests: each call waits in 200 ms steps until RequestDelayCount seconds have
 * passed since the last recorded request, then records now.
 */
using System;
using System.Threading;

namespace SEO_Checker
{
    public static class CrawlConnectionManager
    {
        public static DateTime LastConnectionTimeForCrawl;

        public static bool CanWeSentRequestYet()
        {
            do
            {
                Thread.Sleep(200);
            } while (LastConnectionTimeForCrawl.AddSeconds(Properties.Settings.Default.RequestDelayCount) > DateTime.UtcNow);
            LastConnectionTimeForCrawl = DateTime.UtcNow;

            return true;
        }
    }
}
