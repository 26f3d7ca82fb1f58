/*
 * Displays a modal fix-advice window centred on the main window; constructing it shows the dialog,
 * and the constructor returns only after the button closes it.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixDescriptionTagMatchesPageContent.xaml
    /// </summary>
    public partial class ProblemFixDescriptionTagMatchesPageContent : MetroWindow
    {
        public ProblemFixDescriptionTagMatchesPageContent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            // CenterOwner relies on the Owner assigned just above.
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
