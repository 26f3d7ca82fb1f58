using System;
using System.Net;
using System.Text;
using System.Windows;

namespace SEO_Checker
{
    public static class ReportGenerator
    {
        /// <summary>
        /// Builds an HTML page of the results shown in the main window
        /// Called from a background task, so the window is read on the dispatcher thread
        /// </summary>
        public static string CreateReportHTML(MainWindow mainWindow)
        {
            StringBuilder report = new StringBuilder();

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                report.Append("<html><head><meta charset=\"utf-8\"><title>SEO Checker report</title></head><body>");
                report.Append("<h1>SEO report for " + WebUtility.HtmlEncode(mainWindow.WebsiteURLTextBox.Text) + "</h1>");
                report.Append("<p>Pages crawled: " + mainWindow.PagesCrawledCounter + "</p>");
                report.Append("<p>Checks Performed: " + mainWindow.ChecksPerformedCounter + "</p>");
                report.Append("<table border=\"1\" cellpadding=\"4\" cellspacing=\"0\"><tr><th>ID</th><th>URL</th><th>Issue</th></tr>");

                foreach (SEOProblem k in mainWindow.ResultsGrid.Items)
                {
                    report.Append("<tr><td>" + k.URLID + "</td><td>" + WebUtility.HtmlEncode(k.URLAddress) + "</td><td>" + WebUtility.HtmlEncode(k.Issue) + "</td></tr>");
                }

                report.Append("</table></body></html>");
            }));

            return report.ToString();
        }
    }
}
