/*
 * Shows a modal form that collects three free-text answers about a problem and posts them as form
 * fields to a bug-report endpoint. Construction itself displays the dialog, so the caller waits
 * until it closes. Submit sends the fields, thanks the user and closes, while Cancel only closes.
 */
using System.Net.Http;
using System.Collections.Generic;
using System.Windows;
using MahApps.Metro.Controls;
using Newtonsoft.Json.Linq;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for SubmitBug.xaml
    /// </summary>
    public partial class SubmitBug : MetroWindow
    {
        public dynamic _mainWindow;
        public SubmitBug(dynamic mainWindow)
        {
            this.InitializeComponent();
            _mainWindow = mainWindow;
            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks here, so the constructor returns only after Submit or Cancel
            // closes the window.
            this.ShowDialog();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void SubmitBugClick(object sender, RoutedEventArgs e)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var values = new Dictionary<string, string>
                    {
                       { "ExpectedOutcome", this.ExpectedOutcome.Text },
                       { "Application", "seo-checker" },
                       { "DataEntered", this.DataEntered.Text },
                       { "ActualOutcome", this.ActualOutcome.Text }
                    };

                    // The fields are URL-encoded as a standard HTML form body, with "Application"
                    // fixed to tag reports from this tool.
                    var content = new FormUrlEncodedContent(values);
                    // Result waits on the UI thread until the post completes. If the request
                    // fails or is refused, the error is shown and the form stays open.
                    var response = client.PostAsync("http://bugreports.example/submit-bug", content).Result;
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (System.Exception ex)
            {
                new ShowErrors(this, new List<string>() { "The report could not be sent", ex.GetBaseException().Message });
                return;
            }
            MessageBox.Show("Thanks, I'll take a look!", "Report sent");
            this.Close();
        }
    }
}
