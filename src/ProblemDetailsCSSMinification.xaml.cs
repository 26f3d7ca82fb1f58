/*
 * Displays, as a modal window over the main window, a page address and a numbered grid of CSS file
 * URLs taken from an SEOProblem, with an option to save the grid as a CSV file. The constructor
 * fills the grid and then calls ShowDialog, so it returns only after the window closes. The click
 * handlers then read the same grid items and the stored page address.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System;
using System.Linq;
using Microsoft.Win32;

namespace SEO_Checker
{
    public partial class ProblemDetailsCSSMinification : MetroWindow
    {
        /// <summary>
        /// Page address kept for URLToShow_MouseDown, which opens it on click.
        /// </summary>
        string URLtoOpen;

        public ProblemDetailsCSSMinification(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            int id = 1;
            // The cast requires details to be a List<string>; any other type throws here.
            foreach (string nonMinifiedCSSLink in (List<string>)SEOProblemClicked.details)
            {
                NonCSSMinifiedObject nonMinifiedCSSObject = new NonCSSMinifiedObject { URLID = id, URLAddress = nonMinifiedCSSLink };

                // An entry already in the grid is not added again, and id advances only on an add,
                // so the numbering stays consecutive, e.g. 1, 2, 3 for three added URLs.
                if (!NonMinifiedCSSFiles.Items.Contains(nonMinifiedCSSObject))
                {
                    NonMinifiedCSSFiles.Items.Add(nonMinifiedCSSObject);
                    id++;
                }
            }
            URLToShow.Content = SEOProblemClicked.URLAddress;
            // CenterOwner positions the window against this Owner, so the owner is set before the
            // window is shown.
            Owner = System.Windows.Window.GetWindow(mainWindow);
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Gets the data from the data grid and converts it into a text based CSV file.
        /// </summary>
        private void button1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (NonMinifiedCSSFiles.Items.Count == 0)
            {
                new ShowErrors(this, new List<string> { "There are no results to export" });
                return;
            }

            string dataGridToText = "";

            foreach (NonCSSMinifiedObject target in NonMinifiedCSSFiles.Items)
            {
                // Each row is the ID, a comma and the address passed through
                // Helpers.StringToCSVCell, ending in CRLF.
                dataGridToText += target.URLID + "," + Helpers.StringToCSVCell(target.URLAddress) + "\r\n";
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "List";
            dlg.DefaultExt = ".csv";
            dlg.Filter = "Comma Separated Values (.csv)|*csv";

            if (dlg.ShowDialog() == true)
            {
                System.IO.File.WriteAllText(dlg.FileName, dataGridToText);
            }
        }

        private void URLToShow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(URLtoOpen);
        }

        /// <summary>
        /// Sets a data grid cell to blank if the blank part of the grid is clicked.
        /// </summary>
        private void IdUnselect(object sender, RoutedEventArgs e)
        {
            NonMinifiedCSSFiles.UnselectAllCells();
            NonMinifiedCSSFiles.Items.Refresh();
        }

        /// <summary>
        /// Sets a data grid cell to blank if a hyperlink is clicked.
        /// </summary>
        private void DG_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start((e.OriginalSource as Hyperlink).NavigateUri.ToString());
            NonMinifiedCSSFiles.UnselectAllCells();
            NonMinifiedCSSFiles.Items.Refresh();
        }

    }
}
