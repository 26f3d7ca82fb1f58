/*
 * Shows a modal dialog with the page address of a social content tag problem; clicking the address
 * opens it through Process.Start, using the URL stored in URLtoOpen before display.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsSocialContentTags.xaml
    /// </summary>
    public partial class ProblemDetailsSocialContentTags : MetroWindow
    {
        string URLtoOpen;
        public ProblemDetailsSocialContentTags(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            // The label and URLtoOpen take the same problem address, so the shown URL and the
            // opened URL match.
            URLToShow.Content = SEOProblemClicked.URLAddress;
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }


        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start(URLtoOpen);
        }
    }
}
