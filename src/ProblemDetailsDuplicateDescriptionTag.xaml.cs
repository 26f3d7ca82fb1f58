/*
 * Shows, as a modal window, the pages that share a duplicate description with a clicked SEO
 * problem, and lets the user open those URLs or export them as CSV. The constructor fills the grid
 * from the problem's details, then blocks in ShowDialog, so it returns only after the window
 * closes. Click handlers open links through the shell, clear the grid selection, or write the rows
 * to a chosen file.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System.IO;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsDuplicateDescriptionTag.xaml
    /// </summary>
    public partial class ProblemDetailsDuplicateDescriptionTag : MetroWindow
    {
        /// <summary>
        /// URL of the clicked problem, opened when its label is clicked.
        /// </summary>
        private string URLtoOpen;
        public ProblemDetailsDuplicateDescriptionTag(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            URLToShow.Content = SEOProblemClicked.URLAddress;

            // Row numbers start at 1, so the third detail pair gets URLID 3.
            int counter = 1;
            // details must be a list of key/value pairs: each key becomes a row's URL and each
            // value its description.
            foreach (KeyValuePair<string, string> item in SEOProblemClicked.details as List<KeyValuePair<string, string>>)
            {
                URLWithDuplicationDescriptionItem duplicateItem = new URLWithDuplicationDescriptionItem { URLID = counter, URLAddress = item.Key, Description = item.Value };
                PagesWithDuplicateDescritionTags.Items.Add(duplicateItem);
                counter++;

            }
            PagesWithDuplicateDescritionTags.Items.Refresh();
            // Owner is set before ShowDialog so CenterOwner can center on the main window.
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void IdUnselect(object sender, RoutedEventArgs e)
        {
            PagesWithDuplicateDescritionTags.UnselectAllCells();
            PagesWithDuplicateDescritionTags.Items.Refresh();
        }

        private void DG_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Opens the clicked link's target with its default shell handler, then clears any
            // selection the click made.
            Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());
            PagesWithDuplicateDescritionTags.UnselectAllCells();
            PagesWithDuplicateDescritionTags.Items.Refresh();
        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start(URLtoOpen);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // An empty grid shows an error instead of the save dialog.
            if (PagesWithDuplicateDescritionTags.Items.Count == 0)
            {
                new ShowErrors(this, new List<string> { "There are no results to export" });
                return;
            }
            else
            {
                string res = "";
                foreach (URLWithDuplicationDescriptionItem item in PagesWithDuplicateDescritionTags.Items)
                {
                    // Each row gives one line, e.g. ID 2 yields "2,url cell,description cell" plus
                    // CRLF; no header line is written.
                    res += item.URLID + "," + Helpers.StringToCSVCell(item.URLAddress) + "," + Helpers.StringToCSVCell(item.Description) + "\r\n";
                }
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "List";
                sfd.DefaultExt = ".csv";
                sfd.Filter = "Comma Separated Values (.csv)|*csv";
                // Only a true result writes the file, so cancelling leaves nothing on disk.
                if (sfd.ShowDialog() == true)
                {
                    File.WriteAllText(sfd.FileName, res);
                }

            }
        }

        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());
        }
    }
}
