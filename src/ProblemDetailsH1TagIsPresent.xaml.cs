/*
 * A modal dialog for an H1-tag problem that shows the affected page address. Clicking the address
 * launches it through Process.Start. The constructor stores and displays the URL, sets the main
 * window as owner and blocks in ShowDialog until closed.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Input;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsH1TagIsPresent.xaml
    /// </summary>
    public partial class ProblemDetailsH1TagIsPresent : MetroWindow
    {
        string URLtoOpen;

        public ProblemDetailsH1TagIsPresent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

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
            // Uses the URL saved in the constructor, not the label's current content, so changing
            // the label later does not change what opens.
            System.Diagnostics.Process.Start(URLtoOpen);
        }
    }
}
