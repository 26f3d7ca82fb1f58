/*
 * A modal dialog for a duplicate-content problem. It shows the affected address and lists the
 * other pages whose content is similar. The list can be saved to a text file with one address per
 * line. The constructor fills the list from the problem's details, takes the main window as owner
 * and blocks until closed. The PagesContent argument is accepted but not read here.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsDuplicateContent.xaml
    /// </summary>
    public partial class ProblemDetailsDuplicateContent : MetroWindow
    {
        private string URLtoOpen;

        public ProblemDetailsDuplicateContent(dynamic mainWindow, SEOProblem SEOProblemClicked, ConcurrentBag<PageContentObject> PagesContent)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            URLToShow.Content = SEOProblemClicked.URLAddress;

            // Details are expected to be a list of URLs. Any URL that is already in the list box
            // is skipped, so ["a", "b", "a"] shows as two rows.
            foreach (string urlToAdd in (SEOProblemClicked.details as List<string>))
            {
                if (!listBoxPagesWithSimilarContent.Items.Contains(urlToAdd))
                {
                    listBoxPagesWithSimilarContent.Items.Add(urlToAdd);
                }
            }

            listBoxPagesWithSimilarContent.Items.Refresh();
            
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            ShowDialog();
        }

        private void URLToShow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(URLtoOpen);
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // With nothing to export, an error window is shown and no save dialog opens.
            if (listBoxPagesWithSimilarContent.Items.Count == 0)
            {
                new ShowErrors(this, new List<string>() { "There are no results to export" });
                return;
            }

            #region // save the list to a comma separate value list //
                // Each URL is followed by CRLF, so two entries become "a\r\nb\r\n": one address
                // per line and no header or separators.
                string resultsText = "";

                foreach (string url in listBoxPagesWithSimilarContent.Items)
                {
                    resultsText += url + "\r\n";
                }

                var dialog = new SaveFileDialog();
                dialog.FileName = "List";
                dialog.DefaultExt = ".csv";
                dialog.Filter = "Comma Separated Values (.csv)|*csv";  
                
                // ShowDialog returns a nullable bool. Only an explicit true writes the file, so
                // cancelling or closing the dialog saves nothing. WriteAllText replaces any
                // existing file at the chosen path.
                if (dialog.ShowDialog() == true)
                {
                    File.WriteAllText(dialog.FileName, resultsText);
                }
            #endregion
        }

        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            // Uses the clicked hyperlink's target address rather than the stored page URL.
            Process.Start((e.OriginalSource as System.Windows.Documents.Hyperlink).NavigateUri.ToString());
        }
    }
}
