/*
 * Shows a modal dialog with fixed advice on server errors for a page; unlike the other dialogs, it
 * takes the main window with its concrete type.
 */
using MahApps.Metro.Controls;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Windows;


/// <summary>
/// În acest fișier este descrisa apasarea pe acel descriptor de SEO pt al afișa detaliile generale despre problema respectiva!
/// </summary>
namespace SEO_Checker
{
    public partial class ProblemFixWebServerForPage : MetroWindow
    {
        public ProblemFixWebServerForPage(MainWindow mainWindow, SEOProblem SEOProblemClicked, ConcurrentBag<LinkObject> InternalLinkingStructure)
        {
            InitializeComponent();
            // The owner is set first so that CenterOwner can center the dialog over the main
            // window.
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.ShowDialog();


        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            // Closing ends the blocking ShowDialog call in the constructor.
            this.Close();
        }

        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            Process.Start(((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.ToString());
        }
    }
}
