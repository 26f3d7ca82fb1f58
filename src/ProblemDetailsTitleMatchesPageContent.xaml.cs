/*
 * Shows a modal dialog with a page address and that page's title text from the problem's details.
 * The constructor fills the labels, centres the window over its owner and blocks until it closes;
 * clicking the address opens it.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsTitleMatchesPageContent.xaml
    /// </summary>
    public partial class ProblemDetailsTitleMatchesPageContent : MetroWindow
    {
        private string URLtoOpen;

        public ProblemDetailsTitleMatchesPageContent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            URLToShow.Content = SEOProblemClicked.URLAddress;
            // Adds the title after the label's existing text; details must be a CheckTitleObject,
            // otherwise the as-cast gives null and this throws.
            YourtitleTagContentsAre.Content += (SEOProblemClicked.details as CheckTitleObject).titleContents;
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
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
