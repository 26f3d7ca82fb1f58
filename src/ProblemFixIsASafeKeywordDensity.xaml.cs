/*
 * Shows a modal help window over the main window as soon as it is constructed, and closes it when
 * the user clicks the button.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixIsASafeKeywordDensity.xaml
    /// </summary>
    public partial class ProblemFixIsASafeKeywordDensity : MetroWindow
    {
        public ProblemFixIsASafeKeywordDensity(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();

            Owner = GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks, so this constructor returns only after the window has been
            // closed.
            ShowDialog();
        }
        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
