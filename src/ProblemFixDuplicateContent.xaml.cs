/*
 * Shows a modal dialog with fixed text on how to fix duplicate content; the constructor opens it
 * and the Close button ends it.
 */
using MahApps.Metro.Controls;
using System.Collections.Concurrent;
using System.Windows;


/// <summary>
/// În acest fișier este descrisa apasarea pe acel descriptor de SEO pt al afișa detaliile generale despre problema respectiva!
/// </summary>
namespace SEO_Checker
{
    public partial class ProblemFixDuplicateContent : MetroWindow
    {
        public ProblemFixDuplicateContent(dynamic mainWindow, SEOProblem SEOProblemClicked, ConcurrentBag<PageContentObject> PagesContent)
        {
            
            InitializeComponent();
            // Owner is set before ShowDialog so that CenterOwner can place the dialog over the
            // window holding mainWindow.
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.ShowDialog();


        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
