/*
 * Modal advice dialog that adds the page load time from the clicked problem to its header, then
 * blocks in the constructor until the user closes it.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixPageLoadTime.xaml
    /// </summary>
    public partial class ProblemFixPageLoadTime : MetroWindow
    {
        public ProblemFixPageLoadTime(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            // Appends to the header text set in XAML with no added separator; details of 4.5 adds
            // "4.5 seconds".
            header.Content += SEOProblemClicked.details.ToString() + " seconds";
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
