/*
 * Shows a modal window centered on its owner; the constructor shows it itself and returns only
 * after the window is closed.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixTitleIsPresent.xaml
    /// </summary>
    public partial class ProblemFixTitleIsPresent : MetroWindow
    {
         
        public ProblemFixTitleIsPresent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            // Owner must be set before ShowDialog, and it also keeps this window above its owner.
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

}
