/*
 * Shows a modal window listing the main window's three ignore lists (pages, checks, and
 * check-on-page pairs) in three data grids, and lets the user delete entries. The constructor
 * copies each list into its grid as numbered rows, then blocks in ShowDialog until the window
 * closes. Each remove handler updates the main window's list first, then rewrites that list's JSON
 * file, then drops the grid row.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Newtonsoft.Json;

namespace SEO_Checker
{
    public partial class IgnoresManager
    {
        /// <summary>
        /// The remove handlers run while ShowDialog is blocking, and use this reference to edit and
        /// save the main window's lists.
        /// </summary>
        public MainWindow _mainWindow;

        public IgnoresManager(MainWindow mainWindow)
        {
            this.InitializeComponent();
            this._mainWindow = mainWindow;

            //populate the ignore list data grids
            int i = 1;

            // Rows are numbered from 1 in list order, so three pages get IDs 1, 2 and 3; IDs are
            // display only and are not renumbered after a removal.
            foreach (var page in mainWindow.PagesToIgnore)
            {
                
                PageToIgnoreObject row = new PageToIgnoreObject();
                row.ID = i++;
                row.URLAddress = page;
                PagesToIgnoreGrid.Items.Add(row);
            }

            PagesToIgnoreGrid.Items.Refresh();

            // The counter is reset so each grid starts its numbering at 1.
            i = 1;
            foreach (var check in mainWindow.ChecksToIgnore)
            {

                CheckToIgnoreObject row = new CheckToIgnoreObject();
                row.ID = i++;
                row.CheckNameToIgnore = check;
                ChecksToIgnoreGrid.Items.Add(row);
            }

            ChecksToIgnoreGrid.Items.Refresh();

            i = 1;
            // Each entry pairs a page (Key) with the name of the check to skip on that page
            // (Value).
            foreach (var ignore in mainWindow.CheckOnPagesToIgnore)
            {
                
                ChecksOnPagesToIgnoreObject row = new ChecksOnPagesToIgnoreObject();
                row.ID = i++;
                row.CheckNameToIgnore = ignore.Value;
                row.PageToIgnore = ignore.Key;
                ChecksOnPagesToIgnoreGrid.Items.Add(row);
            }

            ChecksOnPagesToIgnoreGrid.Items.Refresh();

            // Owner must be set before ShowDialog for CenterOwner to place this window over the
            // main window; ShowDialog then keeps the constructor from returning until the user
            // closes it.
            this.Owner = System.Windows.Window.GetWindow(mainWindow);
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            this.ShowDialog();
        }

        private void button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        private void ResultsGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        // <summary>
        /// On click of a hyperlink open the browser and go to the URL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DG_Hyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The link's address goes to Process.Start, and selection is then cleared in all three
            // grids, not only the one clicked.
            System.Diagnostics.Process.Start(((Hyperlink)e.OriginalSource).NavigateUri.ToString());

            ChecksOnPagesToIgnoreGrid.UnselectAllCells();
            ChecksOnPagesToIgnoreGrid.Items.Refresh();

            ChecksToIgnoreGrid.UnselectAllCells();
            ChecksToIgnoreGrid.Items.Refresh();

            PagesToIgnoreGrid.UnselectAllCells();
            PagesToIgnoreGrid.Items.Refresh();
        }

        private void RemovePageFromIgnoreList(object sender, System.Windows.RoutedEventArgs e)
        {
            // The button sits inside a grid row, so its DataContext is the row object built in the
            // constructor.
            var selectedRow = (PageToIgnoreObject)(sender as Button).DataContext;
            _mainWindow.PagesToIgnore.Remove(selectedRow.URLAddress);

            // The whole remaining list overwrites PagesToIgnore.json, a path relative to the
            // current working directory; the grid row is removed only after the write, so if the
            // write throws the row stays shown.
            File.WriteAllText("PagesToIgnore.json", JsonConvert.SerializeObject(_mainWindow.PagesToIgnore));
            PagesToIgnoreGrid.Items.Remove(selectedRow);
        }

        private void RemoveCheckFromIgnoreList(object sender, System.Windows.RoutedEventArgs e)
        {
            var selectedRow = (CheckToIgnoreObject)(sender as Button).DataContext;
            _mainWindow.ChecksToIgnore.Remove(selectedRow.CheckNameToIgnore);

            File.WriteAllText("ChecksToIgnore.json", JsonConvert.SerializeObject(_mainWindow.ChecksToIgnore));
            ChecksToIgnoreGrid.Items.Remove(selectedRow);
        }

        private void RemovePageAndCheckFromIgnoreList(object sender, System.Windows.RoutedEventArgs e)
        {
            var selectedRow = (ChecksOnPagesToIgnoreObject)(sender as Button).DataContext;
            // A new pair is built from the row's page and check; KeyValuePair compares key and
            // value, so the pair matched by Remove is one where both are equal.
            _mainWindow.CheckOnPagesToIgnore.Remove(new KeyValuePair<string, string>(selectedRow.PageToIgnore, selectedRow.CheckNameToIgnore));

            File.WriteAllText("CheckOnPagesToIgnore.json", JsonConvert.SerializeObject(_mainWindow.CheckOnPagesToIgnore));
            ChecksOnPagesToIgnoreGrid.Items.Remove(selectedRow);
        }

        private void button1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A mouse-up here clears selection and refreshes all three grids; the two handlers below
        /// do the same.
        /// </summary>
        private void ChecksToIgnoreGrid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ChecksOnPagesToIgnoreGrid.UnselectAllCells();
            ChecksOnPagesToIgnoreGrid.Items.Refresh();

            ChecksToIgnoreGrid.UnselectAllCells();
            ChecksToIgnoreGrid.Items.Refresh();

            PagesToIgnoreGrid.UnselectAllCells();
            PagesToIgnoreGrid.Items.Refresh();
        }

        private void ChecksOnPagesToIgnoreGrid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ChecksOnPagesToIgnoreGrid.UnselectAllCells();
            ChecksOnPagesToIgnoreGrid.Items.Refresh();

            ChecksToIgnoreGrid.UnselectAllCells();
            ChecksToIgnoreGrid.Items.Refresh();

            PagesToIgnoreGrid.UnselectAllCells();
            PagesToIgnoreGrid.Items.Refresh();
        }

        private void TabItem_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ChecksOnPagesToIgnoreGrid.UnselectAllCells();
            ChecksOnPagesToIgnoreGrid.Items.Refresh();

            ChecksToIgnoreGrid.UnselectAllCells();
            ChecksToIgnoreGrid.Items.Refresh();

            PagesToIgnoreGrid.UnselectAllCells();
            PagesToIgnoreGrid.Items.Refresh();
        }
    }
}
