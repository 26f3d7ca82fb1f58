/*
 * Shows a modal dialog for an irrelevant anchor text problem. The constructor unpacks the
 * problem's details, a list of URL and anchor text pairs, into numbered rows of the data grid,
 * then blocks in ShowDialog. While the dialog is open, the handlers open the problem URL or a
 * clicked row link through the shell, clear the grid selection and export the rows to a CSV file
 * the user picks.
 */
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace SEO_Checker
{
    public partial class ProblemDetailsIrrelevantAnchorText : MetroWindow
    {

        /// <summary>
        /// Kept apart from the label so the mouse handler opens the address itself.
        /// </summary>
        private string URLtoOpen;


        public ProblemDetailsIrrelevantAnchorText(dynamic mainWindow, SEOProblem SEOProblemClicked, ConcurrentBag<LinkObject> InternalLinkingStructure)
        {

            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            URLToShow.Content = SEOProblemClicked.URLAddress;



            // Row numbers start at 1 and follow list order, so the third pair gets URLID 3.
            int CurrentCount = 1;
            // The details must be this exact list type or the cast throws; each key is a URL and
            // each value is its anchor text.
            foreach (KeyValuePair<string,string> urlAndAnchorText in (List<KeyValuePair<string,string>>)SEOProblemClicked.details)
            {
                {
                    IrrelevantAchnorTextItem IrrelevantAchnorTextClicked = new IrrelevantAchnorTextItem()
                    {
                        URLID = CurrentCount,
                        URLAddress = urlAndAnchorText.Key,
                        AnchorText = urlAndAnchorText.Value
                    };
                    listBoxPagesWithIrrelevantAnchorText.Items.Add(IrrelevantAchnorTextClicked);

                    CurrentCount++;
                }
            }

            listBoxPagesWithIrrelevantAnchorText.Items.Refresh();

            // Owner is set before ShowDialog so that CenterOwner can place the dialog over the
            // calling window.
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();


        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears the selection and refreshes the grid.
        /// </summary>
        private void IdUnselect(object sender, RoutedEventArgs e)
        {

            listBoxPagesWithIrrelevantAnchorText.UnselectAllCells();



            //this refreshes the datagrid
            listBoxPagesWithIrrelevantAnchorText.Items.Refresh();


        }

        private void DG_Hyperlink_Click(object sender, RoutedEventArgs e)
        {

            // The link comes from the event's original source, which must be a Hyperlink with a
            // NavigateUri.
            System.Diagnostics.Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());

            listBoxPagesWithIrrelevantAnchorText.UnselectAllCells();

            //this refreshes the datagrid
            listBoxPagesWithIrrelevantAnchorText.Items.Refresh();
            return;

        }



        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {

            System.Diagnostics.Process.Start(URLtoOpen);

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // An empty grid gives no file; the user sees a message and no save dialog opens.
            if (listBoxPagesWithIrrelevantAnchorText.Items.Count == 0)
            {
                new ShowErrors(this, new List<string>() { "There are no results to export" });
                return;
            }


            string toWrite = "";


            foreach (IrrelevantAchnorTextItem urlAndAnchorText in listBoxPagesWithIrrelevantAnchorText.Items)
            {
                // Builds one line per row in the order ID, URL, anchor text, ending each line with
                // CRLF and writing no header line.
                toWrite += urlAndAnchorText.URLID.ToString() + "," + Helpers.StringToCSVCell(urlAndAnchorText.URLAddress) + "," + Helpers.StringToCSVCell(urlAndAnchorText.AnchorText) + "\r\n";
            }




            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "List";
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Values (.csv)|*csv";

            // ShowDialog returns a nullable bool, so the file is written only when the user
            // confirms; a cancel leaves nothing on disk.
            if (saveFileDialog.ShowDialog() == true)
                File.WriteAllText(saveFileDialog.FileName, toWrite);
        }

        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());
        }
    }
}
