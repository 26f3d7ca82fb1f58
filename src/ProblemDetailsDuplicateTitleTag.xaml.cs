/*
 * Shows a modal window for one duplicate-title problem: the problem's URL at the top, and a grid
 * of the pages sharing its title, numbered from 1. The constructor fills the grid from the
 * problem's details and then blocks in ShowDialog until the window closes. Links and the top label
 * open addresses through Process.Start, and the export button writes the grid rows as CSV text to
 * a file the user picks.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsDuplicateTitleTag.xaml
    /// </summary>
    public partial class ProblemDetailsDuplicateTitleTag
    {
        /// The URL to open in the browser
        string URLtoOpen;

        public ProblemDetailsDuplicateTitleTag(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            // Kept so URLToShow_MouseDown can open it when the label is clicked.
            URLtoOpen = SEOProblemClicked.URLAddress;

            this.InitializeComponent();

            //now populate the URLs that have the duplicate title
            URLToShow.Content = SEOProblemClicked.URLAddress;

            int i = 1;
            // details must hold a List<KeyValuePair<string, string>> of URL to title; any other
            // type makes the as-cast give null and the foreach throw.
            var urlWithDuplicationTitleList = SEOProblemClicked.details as List<KeyValuePair<string, string>>;
            foreach (KeyValuePair<string, string> entry in urlWithDuplicationTitleList)
            {
                URLWithDuplicationTitleItem titleItem = new URLWithDuplicationTitleItem();
                titleItem.URLID = i;
                titleItem.URLAddress = entry.Key;
                titleItem.Title = entry.Value;
                PagesWithDuplicateTitleTags.Items.Add(titleItem);
                i++;
            }

            PagesWithDuplicateTitleTags.Items.Refresh();

            // Owner is set before ShowDialog so CenterOwner can center over it.
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            this.ShowDialog();
        }

        private void button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        private void IdUnselect(object sender, System.Windows.RoutedEventArgs e)
        {
            PagesWithDuplicateTitleTags.UnselectAllCells();
            PagesWithDuplicateTitleTags.Items.Refresh();
        }

        // <summary>
        /// On click of a hyperlink open the browser and go to the URL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DG_Hyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());
            PagesWithDuplicateTitleTags.UnselectAllCells();
            PagesWithDuplicateTitleTags.Items.Refresh();
        }

        private void URLToShow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(URLtoOpen);
        }

        private void button1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // An empty grid shows an error window instead of saving an empty file.
            if (PagesWithDuplicateTitleTags.Items.Count == 0)
            {
                new ShowErrors(this, new List<string> { "There are no results to export"});
                return;
            }

            string csv = "";
            foreach (URLWithDuplicationTitleItem aufTest in PagesWithDuplicateTitleTags.Items)
            {
                // One line per row with no header, as ID,URL,Title ending in CRLF; the URL and
                // title each pass through Helpers.StringToCSVCell, so row 2 becomes 2, its URL
                // cell, a comma, its title cell, then \r\n.
                csv = csv + aufTest.URLID.ToString() + "," + Helpers.StringToCSVCell(aufTest.URLAddress) + "," + Helpers.StringToCSVCell(aufTest.Title) + "\r\n";
            }

            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.FileName = "List";
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Values (.csv)|*csv";

            // ShowDialog returns a nullable bool, and only true writes the file; cancelling writes
            // nothing.
            var result = saveFileDialog.ShowDialog();
            if (result == true)
            {
                // Save document  
                File.WriteAllText(saveFileDialog.FileName, csv);
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());
        }
    }
}
