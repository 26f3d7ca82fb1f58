/*
 * Shows a modal dialog with fixed advice on replacing generic link texts; creating the window
 * shows it and the Close button shuts it.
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
    public partial class ProblemFixIrrelevantAnchorText : MetroWindow
    {
        public ProblemFixIrrelevantAnchorText(dynamic mainWindow, SEOProblem SEOProblemClicked, ConcurrentBag<LinkObject> InternalLinkingStructure)
        {
            InitializeComponent();
            // Owner is set before ShowDialog, since CenterOwner places the dialog over that owner
            // window.
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks, so the constructor returns only after the user closes the dialog.
            this.ShowDialog();

        }


        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Hyperlink_RequestNavigate(object sender, RoutedEventArgs e)
        {
            Process.Start(((System.Windows.Documents.Hyperlink)e.OriginalSource).NavigateUri.ToString());
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Closing ends the blocking ShowDialog call in the constructor.
            this.Close();
        }
    }
}
