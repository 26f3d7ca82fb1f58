/*
 * Shows a modal dialog with fixed advice on writing a distinct meta description for each page; its
 * Close button is the only action.
 */
using MahApps.Metro.Controls;
using System.Collections.Concurrent;
using System.Windows;


/// <summary>
/// În acest fișier este descrisa apasarea pe acel descriptor de SEO pt al afișa detaliile generale despre problema respectiva!
/// </summary>
namespace SEO_Checker
{
    public partial class ProblemFixDuplicateDescriptionTag : MetroWindow
    {
        public ProblemFixDuplicateDescriptionTag(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Blocks until the dialog closes, so the caller resumes after the user dismisses it.
            this.ShowDialog();
        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
