/*
 * A modal dialog that shows the page address behind a description-tag problem and that page's
 * description text. Clicking the address launches it through Process.Start. The constructor fills
 * the labels, attaches the dialog to the main window and blocks in ShowDialog until the user
 * closes it.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Input;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsDescriptionTagMatchesPageContent.xaml
    /// </summary>
    public partial class ProblemDetailsDescriptionTagMatchesPageContent : MetroWindow
    {
        string URLtoOpen;

        public ProblemDetailsDescriptionTagMatchesPageContent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            URLToShow.Content = SEOProblemClicked.URLAddress;

            // Whatever text the label already holds from its markup stays as a prefix, and the
            // page's description contents are appended after it.
            YourDescriptionTagContentsAre.Content = YourDescriptionTagContentsAre.Content?.ToString() + (SEOProblemClicked.details as CheckDescriptionObject).descriptionContents;

            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // ShowDialog runs inside the constructor, so creating this window returns only after
            // the user closes it. Owner must already be set at this point, or CenterOwner has no
            // window to centre on.
            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(URLtoOpen);
        }
    }
}
