/*
 * Displays one SEO problem's page address in a modal dialog: constructing the window fills the
 * label, centres it over its owner and blocks until the dialog is closed, and clicking the address
 * opens it.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SEO_Checker
{
    public partial class ProblemDetailsTitleIsPresent : MetroWindow
    {
        private string URLtoOpen;

        public ProblemDetailsTitleIsPresent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
             URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            URLToShow.Content = SEOProblemClicked.URLAddress;

            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog runs inside the constructor, so the caller's new returns only after the
            // dialog closes.
            this.ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(URLtoOpen);
        }
    }
}
