/*
 * Shows one problem's page address in a modal dialog and opens it in the default browser when the
 * label is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using System.Net.Http;
using HtmlAgilityPack;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Windows.Threading;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemDetailsNoIndexTag.xaml
    /// </summary>
    public partial class ProblemDetailsNoIndexTag : MetroWindow
    {
        string URLtoOpen;
        public ProblemDetailsNoIndexTag(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            this.URLtoOpen = SEOProblemClicked.URLAddress;
            InitializeComponent();
            URLToShow.Content = SEOProblemClicked.URLAddress;
            this.Owner = System.Windows.Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks here, so the constructor returns only after the dialog closes, and
            // Owner must already be set for CenterOwner to place it.
            this.ShowDialog();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void URLToShow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Uri uri;
            // Anything that is not an absolute http or https address, such as a relative path or a
            // file: address, is ignored, so no other program is started.
            if (Uri.TryCreate(this.URLtoOpen, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(this.URLtoOpen);
            }
        }
    }
}
