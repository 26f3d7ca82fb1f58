/*
 * Modal window listing the image sources of a missing-alt problem; the constructor fills the list,
 * centres the window on the main window and blocks in ShowDialog until it closes, so creating it
 * is showing it. One button closes it, another saves the list to a chosen file, and clicking the
 * address label hands the page address to Process.Start.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Microsoft.Win32;

namespace SEO_Checker
{
    public partial class ProblemDetailsAltTagsOnImage : MetroWindow
    {
        private string URLtoOpen;
        public ProblemDetailsAltTagsOnImage(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            // details must hold a List<string>, as Checker's alt check stores; a source shared by
            // several images is listed once.
            foreach (var problem in SEOProblemClicked.details as List<string>)
            {
                if (!listBoxOfMissingAltImages.Items.Contains(problem))

                {
                    listBoxOfMissingAltImages.Items.Add(problem);
                }
            }
            URLToShow.Content = SEOProblemClicked.URLAddress;

            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            this.ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (listBoxOfMissingAltImages.Items.Count == 0)
            {
                new ShowErrors(this, new List<string> { "There are no results to export" });
                return;

            }

            string concatenatedReport = "";
            foreach (var image in listBoxOfMissingAltImages.Items)
            {
                // Each source goes on its own line, unquoted.
                concatenatedReport = concatenatedReport + image + "\r\n";

            }

            var dlg = new SaveFileDialog
            {
                FileName = "List",
                DefaultExt = ".csv",
                Filter = "Comma Separated Values (.csv)|*csv",
            };

            // Nothing is written when the dialog is cancelled.
            if (dlg.ShowDialog() == true)
            {
                File.WriteAllText(dlg.FileName, concatenatedReport);
            }
        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start(URLtoOpen);
        }
    }
}
