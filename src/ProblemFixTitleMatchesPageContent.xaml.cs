/*
 * Shows a modal window centered over the window that holds the caller's main window, and closes it
 * when its button is clicked.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixTitleMatchesPageContent.xaml
    /// </summary>
    public partial class ProblemFixTitleMatchesPageContent : MetroWindow
    {
        public ProblemFixTitleMatchesPageContent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            // Closing ends the blocking ShowDialog call, which lets the constructor return.
            Close();
        }
    }

}
