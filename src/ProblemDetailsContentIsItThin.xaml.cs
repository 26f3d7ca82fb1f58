/*
 * Shows a modal window with the address of a page flagged for thin content. Clicking the address
 * opens it with Process.Start, and the button closes the window.
 */
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    public partial class ProblemDetailsContentIsItThin : MetroWindow
    {
        string URLtoOpen;

        public ProblemDetailsContentIsItThin(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            URLToShow.Content = SEOProblemClicked.URLAddress;
            Owner = System.Windows.Window.GetWindow(mainWindow);
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            // ShowDialog blocks, so the constructor returns only once the window has closed.
            ShowDialog();
        }

        private void button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        private void URLToShow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(URLtoOpen);
        }
    }
}
