/*
 * Shows a modal dialog that lists the keyword densities of the clicked page. The constructor casts
 * the problem's details to keyword and density pairs and adds each pair as a numbered grid row
 * with its density rounded. It then blocks in ShowDialog. While the dialog is open, handlers open
 * the page URL, clear the selection and export the grid rows as CSV lines.
 */
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace SEO_Checker
{
    public partial class ProblemDetailsIsASafeKeywordDensity : MetroWindow
    {

        private string URLtoOpen;


        public ProblemDetailsIsASafeKeywordDensity(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {

            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            URLToShow.Content = SEOProblemClicked.URLAddress;
    



            int CurrentCount = 1;
            // The details must be a list of keyword and density pairs; any other type makes the
            // cast throw.
            foreach (KeyValuePair<string, double> keywordAndDensity in (List<KeyValuePair<string, double>>)SEOProblemClicked.details)
            {
                {
                    KeywordDensityDataGridObject KeywordDensityClicked = new KeywordDensityDataGridObject()
                    {
                        ID = CurrentCount,
                        Keyword = keywordAndDensity.Key,
                        Density = Math.Round(keywordAndDensity.Value, 2)
                    };
                    listBoxOfKeywordswithDensities.Items.Add(KeywordDensityClicked);



                    CurrentCount++;

                }


            }


            // The dialog is centred on the calling window, and the constructor returns only after
            // it closes.
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();


        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {

            System.Diagnostics.Process.Start(URLtoOpen);

        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void IdUnselect(object sender, RoutedEventArgs e)
        {

            listBoxOfKeywordswithDensities.UnselectAllCells();



            //this refreshes the datagrid
            listBoxOfKeywordswithDensities.Items.Refresh();


        }





        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // With no rows there is nothing to export, so an error message is shown and the save
            // dialog is skipped.
            if (listBoxOfKeywordswithDensities.Items.Count == 0)
            {
                new ShowErrors(this, new List<string>() { "There are no results to export" });
                return;
            }


            string toWrite = "";


            foreach (KeywordDensityDataGridObject KeywordDensity in listBoxOfKeywordswithDensities.Items)
            {
                // Each line holds ID, keyword and rounded density, ends with CRLF, and has no
                // header line.
                toWrite += KeywordDensity.ID.ToString() + "," + KeywordDensity.Keyword + "," + KeywordDensity.Density.ToString() + "\r\n";
            }




            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "List";
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Values (.csv)|*csv";

            // The file is written only when the user confirms the save dialog.
            if (saveFileDialog.ShowDialog() == true)
                File.WriteAllText(saveFileDialog.FileName, toWrite);
        }
    }
}
