/*
 * Modal notice for a site that is not indexed: the constructor centres it on the main window and
 * blocks in ShowDialog until the button or window close shuts it.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsWebsiteNotIndexed.xaml
    /// </summary>
    public partial class ProblemDetailsWebsiteNotIndexed : MetroWindow
    {
        public ProblemDetailsWebsiteNotIndexed(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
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
