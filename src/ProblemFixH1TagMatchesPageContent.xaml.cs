/*
 * Shows a modal advice dialog over the main window; the whole lifecycle runs inside the
 * constructor, which blocks until the close button fires.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixH1TagMatchesPageContent.xaml
    /// </summary>
    public partial class ProblemFixH1TagMatchesPageContent : MetroWindow
    {
        public ProblemFixH1TagMatchesPageContent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            // mainWindow is dynamic, so the GetWindow overload is bound at run time.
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
