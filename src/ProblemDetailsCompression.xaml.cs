/*
 * Shows a modal dialog centered on the window that holds the passed element; constructing it
 * blocks until the button closes it.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace SEO_Checker
{
    public partial class ProblemDetailsCompression : MetroWindow
    {
        public ProblemDetailsCompression(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            // Owner is set before ShowDialog so CenterOwner has a window to center on.
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            this.ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
