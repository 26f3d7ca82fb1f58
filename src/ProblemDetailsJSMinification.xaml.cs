/*
 * Shows a modal dialog that lists the script links stored in an SEO problem in a numbered data
 * grid. The user can open the page address or any listed link in its default handler, or export
 * the list to a CSV file. The constructor fills the grid and then blocks in ShowDialog until the
 * window closes, so every handler runs during that call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Microsoft.Win32;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsJSMinification.xaml
    /// </summary>
    public partial class ProblemDetailsJSMinification : MetroWindow
    {
        string URLtoOpen;
        
        public ProblemDetailsJSMinification(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            URLToShow.Content = SEOProblemClicked.URLAddress;
            int i = 1;

            // details must hold a List<string> for this window; the cast throws if it holds
            // anything else.
            foreach (string nonMinifiedJSLink in (List<string>)SEOProblemClicked.details)
            {
                NonJSMinifiedObject NonMinifiedJsObject = new NonJSMinifiedObject
                {
                    URLID = i,
                    URLAddress = nonMinifiedJSLink
                };

                // Whether a repeat is skipped depends on how NonJSMinifiedObject defines equality;
                // i only advances when a row is added, so IDs stay consecutive, e.g. three added
                // links get 1, 2 and 3.
                if (NonMinifiedJsFiles.Items.Contains(NonMinifiedJsObject) == false)
                {
                    NonMinifiedJsFiles.Items.Add(NonMinifiedJsObject);
                    i++;
                }
            }
            // Owner has to be set before ShowDialog so that CenterOwner can place the dialog over
            // the main window.
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void IdUnselect(object sender, RoutedEventArgs e)
        {
            NonMinifiedJsFiles.UnselectAllCells();
            NonMinifiedJsFiles.Items.Refresh();
        }
        
        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start(URLtoOpen);
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // This next function and bits in the XAML are to make hyperlinks work in the datagrid
        private void DG_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            var txt = ((Hyperlink)e.OriginalSource).NavigateUri.ToString();
            Process.Start(txt);

            NonMinifiedJsFiles.UnselectAllCells();
            NonMinifiedJsFiles.Items.Refresh();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // With an empty grid a ShowErrors window is created with a message and nothing is
            // written.
            if (NonMinifiedJsFiles.Items.Count == 0)
            {
                var ShowErrors = new ShowErrors(this, new List<string>(new string[] { "There are no results to export" }));
                return;
            }
            string FullTextList = "";
            foreach (NonJSMinifiedObject NonMinifiedJsObject in NonMinifiedJsFiles.Items)
            {
                // Each row becomes the ID, a comma, the address passed through
                // Helpers.StringToCSVCell and a CRLF, so the first row starts with "1,".
                FullTextList += NonMinifiedJsObject.URLID.ToString() + "," + Helpers.StringToCSVCell(NonMinifiedJsObject.URLAddress)  +  "\r\n";
            }

            var dlg = new SaveFileDialog();
            dlg.FileName = "List";
            dlg.DefaultExt = ".csv";
            dlg.Filter = "Comma Separated Values (.csv)|*csv";

            if (dlg.ShowDialog() == true)
            {
                // Writes only when the user confirms the dialog; cancelling leaves no file.
                File.WriteAllText(dlg.FileName, FullTextList);
            }

        }
    }
}
