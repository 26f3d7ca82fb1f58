/*
 * Shows a modal dialog centred on the main window; its only code action is closing, and the
 * problem passed in is never read.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsRobotsFile.xaml
    /// </summary>
    public partial class ProblemDetailsRobotsFile : MetroWindow
    {
        public ProblemDetailsRobotsFile(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog keeps the constructor from returning until the window closes.
            ShowDialog();
        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
