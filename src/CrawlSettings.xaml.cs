/*
 * Edits two crawl settings in a modal dialog: the delay between requests and the number of
 * concurrent request tasks. The constructor shows the stored values as text and blocks in
 * ShowDialog. Save parses both values, shows an error and keeps the dialog open when either one
 * fails, and persists them only when both parse.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for CrawlSettings.xaml
    /// </summary>
    public partial class CrawlSettings : MetroWindow
    {
        public MainWindow _mainWindow;
        public CrawlSettings(MainWindow mainWindow)
        {
            InitializeComponent();

            _mainWindow = mainWindow;
            RequestDelayTextbox.Text = Properties.Settings.Default.RequestDelayCount.ToString();
            ConcurrentRequestTasksTextbox.Text = Properties.Settings.Default.ConcurrentRequestTaskCount.ToString();
            
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            List<string> errors = new List<string>();
            try
            {
                // Int32.Parse throws on text such as "abc" or "" and on values outside the int
                // range, such as "99999999999". Any parsed int is accepted, negative ones
                // included.
                int delayCount = Int32.Parse(RequestDelayTextbox.Text);
                Properties.Settings.Default.RequestDelayCount = delayCount;
            }
            catch (Exception)
            {
                errors.Add("Please enter a valid number for the delay between requests");
                // Returns without closing, so the user can correct the value and press Save again.
                new ShowErrors(this, errors);

                return;
            }

            try
            {
                int taskCount = Int32.Parse(ConcurrentRequestTasksTextbox.Text);
                Properties.Settings.Default.ConcurrentRequestTaskCount = taskCount;
                // Save runs only after both values have parsed, so a valid delay is never
                // persisted together with an invalid task count.
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {
                // The delay was already assigned in memory above. Reload throws it away, so a
                // failed Save leaves both settings at their last persisted values.
                Properties.Settings.Default.Reload();
                errors.Add("Please enter a valid number for number of concurrent crawl tasks ro run");
                new ShowErrors(this, errors);
                return;
            }
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
