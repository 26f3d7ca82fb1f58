/*
 * Handles three ways of hiding a reported SEO problem, chosen from a modal dialog opened for one
 * clicked result row. Each button adds to a list held on MainWindow: a page and issue pair, an
 * issue for every page, or a whole page. It then rewrites that list as JSON in a file relative to
 * the working directory, removes the matching rows from the results grid, and closes the dialog.
 */
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for IgnoreOptions.xaml
    /// </summary>
    public partial class IgnoreOptions : MetroWindow
    {
        MainWindow _mainWindow;
        SEOProblem _SEOProblemClicked;
        public IgnoreOptions(MainWindow mainWindow, SEOProblem SEOProblemClicked)
        {
            _SEOProblemClicked = SEOProblemClicked;
            _mainWindow = mainWindow;
            this.InitializeComponent();

            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void IgnoreThisCheckOnThisPageOnlyButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the row that was clicked is removed, so other pages that report the same issue
            // stay visible.
            _mainWindow.CheckOnPagesToIgnore.Add(new KeyValuePair<string, string>(_SEOProblemClicked.URLAddress, _SEOProblemClicked.Issue));

            // The whole list is serialized each time, so the file always mirrors the in-memory
            // list and replaces any earlier content.
            File.WriteAllText("CheckOnPagesToIgnore.json", JsonConvert.SerializeObject(_mainWindow.CheckOnPagesToIgnore));

            _mainWindow.ResultsGrid.Items.Remove(_SEOProblemClicked);
            _mainWindow.ResultsGrid.Items.Refresh();
            Close();
        }

        private void IgnoreThisCheckOnAllPagesButton_Click(object sender, RoutedEventArgs e)
        {
            _mainWindow.ChecksToIgnore.Add(_SEOProblemClicked.Issue);

            File.WriteAllText("ChecksToIgnore.json", JsonConvert.SerializeObject(_mainWindow.ChecksToIgnore));

            // ToList takes a snapshot first, because removing items from ResultsGrid.Items while
            // enumerating it would throw InvalidOperationException.
            foreach (SEOProblem k in _mainWindow.ResultsGrid.Items.Cast<SEOProblem>().Where(p => p.Issue == _SEOProblemClicked.Issue).ToList())
                _mainWindow.ResultsGrid.Items.Remove(k);
            _mainWindow.ResultsGrid.Items.Refresh();
            Close();
        }

        private void IgnoreThisPageCompletely_Click(object sender, RoutedEventArgs e)
        {
            _mainWindow.PagesToIgnore.Add(_SEOProblemClicked.URLAddress);

            File.WriteAllText("PagesToIgnore.json", JsonConvert.SerializeObject(_mainWindow.PagesToIgnore));

            // Same snapshot pattern as above, matching on URL, so every issue reported for this
            // page is removed from the grid.
            foreach (SEOProblem k in _mainWindow.ResultsGrid.Items.Cast<SEOProblem>().Where(p => p.URLAddress == _SEOProblemClicked.URLAddress).ToList())
                _mainWindow.ResultsGrid.Items.Remove(k);
            _mainWindow.ResultsGrid.Items.Refresh();
            Close();
        }
    }
}
