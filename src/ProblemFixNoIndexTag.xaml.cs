/*
 * Modal dialog with advice on fixing a page hidden from search engines, centred on the main window
 * and closed by its button.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixNoIndexTag.xaml
    /// </summary>
    public partial class ProblemFixNoIndexTag : MetroWindow
    {
        public ProblemFixNoIndexTag(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            // Because mainWindow is dynamic, the GetWindow overload is chosen at run time from the
            // object actually passed.
            this.Owner = System.Windows.Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
