/*
 * Shows one SEO problem's page address in a modal dialog; constructing it sets the owner, centres
 * the window over it and blocks until the dialog closes.
 */
using MahApps.Metro.Controls;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsWebServer.xaml
    /// </summary>
    public partial class ProblemDetailsWebServer : MetroWindow
    {
        private string URLtoOpen;

        /// <summary>
        /// This takes a typed MainWindow, so GetWindow is bound at compile time rather than through
        /// dynamic dispatch as in the title dialogs.
        /// </summary>
        public ProblemDetailsWebServer(MainWindow mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            URLToShow.Content = SEOProblemClicked.URLAddress;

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
            // Hands the stored address to Process.Start to open it.
            System.Diagnostics.Process.Start(URLtoOpen);
        }
    }
}
