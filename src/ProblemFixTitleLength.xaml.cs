/*
 * Opens a modal window over the window that contains the passed main window, with one button that
 * closes it.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixTitleLength.xaml
    /// </summary>
    public partial class ProblemFixTitleLength : MetroWindow
    {
         
        public ProblemFixTitleLength(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            // Construction does not return until the dialog closes, so callers get the instance
            // only afterwards.
            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

}
