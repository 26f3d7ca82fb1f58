/*
 * Opens a modal help window centred over the given main window during construction, and closes it
 * again from the button's Click handler.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixContentIsItThin.xaml
    /// </summary>
    public partial class ProblemFixContentIsItThin : MetroWindow
    {
        public ProblemFixContentIsItThin(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();

            // Owner is set before ShowDialog so that CenterOwner can place the window over
            // mainWindow.
            Owner = GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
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
