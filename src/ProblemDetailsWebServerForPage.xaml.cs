/*
 * Shows a modal dialog for a problem page: its address, plus each distinct page that links to it,
 * taken from the given link records. The constructor fills the list before blocking on ShowDialog,
 * so the list stays fixed while the window is open. The export button writes the list to a file
 * the user picks, one address per line, and hyperlinks in the window open their target.
 */
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsWebServerForPage.xaml
    /// </summary>
    public partial class ProblemDetailsWebServerForPage : MetroWindow
    {
        private string URLtoOpen;

        public ProblemDetailsWebServerForPage(MainWindow mainWindow, SEOProblem SEOProblemClicked, ConcurrentBag<LinkObject> InternalLinkingStructure)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            URLToShow.Content = SEOProblemClicked.URLAddress;

            foreach (LinkObject lo in InternalLinkingStructure)
            {
                // Matches on URLAddressBeforeRedirect and skips sources already listed; for
                // example, three links from page A and one from page B give two rows.
                if (lo.destinationURL == SEOProblemClicked.URLAddressBeforeRedirect && !listBoxOfPagesLinkingToDeadPage.Items.Contains(lo.sourceURL))
                {
                    listBoxOfPagesLinkingToDeadPage.Items.Add(lo.sourceURL);
                }
            }

            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.ShowDialog();
        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(URLtoOpen);
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // An empty list shows an error dialog and returns before any save dialog opens.
            if (listBoxOfPagesLinkingToDeadPage.Items.Count == 0)
            {
               new ShowErrors(this, new List<string>() { "There are no results to export" });
                return;
            }
           
            string fileContents = "";
            foreach (string listBoxLine in listBoxOfPagesLinkingToDeadPage.Items)
            {
                fileContents += listBoxLine + "\r\n";
            }

            SaveFileDialog dlg = new SaveFileDialog();

            dlg.FileName = "List"; // Default file name
            dlg.DefaultExt = ".csv"; // Default file extension
            dlg.Filter = "Comma Separated Values (.csv)|*csv"; // Filter files by extension
            // ShowDialog returns a nullable bool, so cancelling writes nothing; WriteAllText
            // replaces any existing file of that name.
            if (dlg.ShowDialog() == true)
            {
                File.WriteAllText(dlg.FileName, fileContents);
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            // Opens the NavigateUri of the Hyperlink that raised the event.
            System.Diagnostics.Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());
        }
    }
}
