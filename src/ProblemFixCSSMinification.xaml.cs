/*
 * Shows a modal window centered over the window that holds the caller's main window, and waits
 * inside its constructor until a button closes it.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace SEO_Checker
{
    public partial class ProblemFixCSSMinification : MetroWindow
    {
         
        public ProblemFixCSSMinification(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            // This call blocks until Close runs, so construction finishes only after the window is
            // dismissed.
            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

}
