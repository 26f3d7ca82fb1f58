/*
 * Shows a modal dialog with fixed advice on adding social content meta tags; constructing it
 * displays the dialog.
 */
using MahApps.Metro.Controls;
using System.Collections.Concurrent;
using System.Windows;


/// <summary>
/// În acest fișier este descrisa apasarea pe acel descriptor de SEO pt al afișa detaliile generale despre problema respectiva!
/// </summary>
namespace SEO_Checker
{
    public partial class ProblemFixSocialContentTags : MetroWindow
    {
        public ProblemFixSocialContentTags(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {

            InitializeComponent();
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Returns only after the Close button or the title bar closes the window.
            this.ShowDialog();
        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
