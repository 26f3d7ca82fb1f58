/*
 * Shows a modal dialog for one H1 problem, filled from the clicked problem. It shows the problem's
 * URL and its H1 contents. Clicking the URL opens it through the shell, and a button closes the
 * dialog. The constructor calls ShowDialog, so constructing this window blocks until the dialog
 * closes.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Input;

namespace SEO_Checker
{
    public partial class ProblemDetailsH1TagMatchesPageContent : MetroWindow
    {

        private string URLtoOpen;


        public ProblemDetailsH1TagMatchesPageContent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {

            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            URLToShow.Content = SEOProblemClicked.URLAddress;

            // The details must hold a CheckH1Object or the cast throws; the contents are appended
            // to the label's text from the XAML.
            YourH1TagContentsAre.Content += ((CheckH1Object)SEOProblemClicked.details).h1Contents;


            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();


        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {

            System.Diagnostics.Process.Start(URLtoOpen);

        }
    }
}
