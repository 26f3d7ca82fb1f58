/*
 * Modal dialog with advice on fixing duplicate page titles; it uses nothing from the problem
 * passed in and closes only through its button or the window frame.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixDuplicateTitleTag.xaml
    /// </summary>
    public partial class ProblemFixDuplicateTitleTag : MetroWindow
    {
        public ProblemFixDuplicateTitleTag(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            this.Owner = System.Windows.Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Blocks until the window closes, so creating the dialog also shows it.
            this.ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
