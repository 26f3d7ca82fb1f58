/*
 * Shows a modal dialog with a page address and its measured load time; clicking the address label
 * opens the page through Process.Start.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsPageLoadTime.xaml
    /// </summary>
    public partial class ProblemDetailsPageLoadTime : MetroWindow
    {
        string URLtoOpen;
        
        public ProblemDetailsPageLoadTime(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            URLToShow.Content = SEOProblemClicked.URLAddress;
            // Appends to the header text set in the XAML, so a details value of 4.2 adds "4.2
            // seconds" after that text.
            header.Content += SEOProblemClicked.details.ToString() + " seconds";
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Blocks until the dialog closes, after Owner is set so it centres on the main window.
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
