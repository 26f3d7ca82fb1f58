/*
 * Carries one page download's outcome, status, timing, redirect details and parsed content between
 * steps, as public fields with no behavior.
 */
using HtmlAgilityPack;
using System.Windows;
using System.Net.Http;

namespace SEO_Checker
{
    public class URLDownloadResult
    {
        public bool error;
        public string html;
        public string httpCode;
        public string errorType;
        public string details;
        public double downloadTime;
        public PageContentObject pagesContent;
        public string directedTo;
        public string URLBeforeRedirect;
    }

}
