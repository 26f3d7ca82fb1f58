/*
 * Shows a modal dialog explaining the irrelevant-URL problem for one page; clicking the shown
 * address opens it through the shell.
 */
using MahApps.Metro.Controls;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;


/// <summary>
/// În acest fișier este descrisa apasarea pe acel descriptor de SEO pt al afișa detaliile generale despre problema respectiva!
/// </summary>
namespace SEO_Checker
{
    public partial class ProblemDetailsIrrelevantURL : MetroWindow
    {

        string URLtoOpen;
        public ProblemDetailsIrrelevantURL(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;
            // URLToShow exists only after InitializeComponent, so its content is set afterwards.
            InitializeComponent();
            this.URLToShow.Content = SEOProblemClicked.URLAddress;
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the window closes, so constructing the object both shows the
            // dialog and waits for it.
            this.ShowDialog();


        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the stored address with the shell's default handler, which for a web address
            // is normally the browser.
            Process.Start(URLtoOpen);
        }
    }
}
