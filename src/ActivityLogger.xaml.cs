/*
 * Shows a modal list that mirrors Logger.ActivityLogList while the window is open. A background
 * task checks the shared list every 100 ms, and when the count has grown it switches to the UI
 * thread and puts each new entry at the top. ShowDialog holds the constructor until the user
 * closes the window, and then the token is cancelled to end the loop.
 */
using MahApps.Metro.Controls;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ActivityLogger.xaml
    /// </summary>
    public partial class ActivityLogger : MetroWindow
    {
        public MainWindow _mainWindow;
        /// <summary>
        /// Shared by the constructor and the polling loop, and cancelled only after the dialog
        /// closes.
        /// </summary>
        public CancellationTokenSource tokenSource = new CancellationTokenSource();
        public ActivityLogger(MainWindow mainWindow)
        {
            InitializeComponent();
            _mainWindow = mainWindow;
            CancellationToken ct = tokenSource.Token;
            Task.Run(() =>
            {
                // Starts one below the count, so the first poll after opening shows the latest
                // entry already logged.
                int currentListCount = Math.Max(0, Logger.ActivityLogList.Count - 1);

                do
                {
                    Thread.Sleep(100);
                    if (Logger.ActivityLogList.Count > currentListCount)
                    {
                        int previousListCount = currentListCount;
                        currentListCount = Logger.ActivityLogList.Count;
                        // ListView items belong to the UI thread. Invoke waits for these inserts
                        // before the loop sleeps again.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                foreach (LoggerEntry entry in Logger.ActivityLogList.Skip(previousListCount).Take(currentListCount - previousListCount))
                                {
                                    this.ActivityEvents.Items.Insert(0, entry);
                                    // When the 1001st item is inserted, the list is emptied and
                                    // refills from the next new entry.
                                    if (this.ActivityEvents.Items.Count > 1000)
                                    {
                                        this.ActivityEvents.Items.Clear();
                                    }
                                }
                            }
                            catch { }
                        }));
                    }

                } while (!ct.IsCancellationRequested);

            }, tokenSource.Token);

            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.ShowDialog();
            // Runs only once ShowDialog returns. The loop sees the request at its next check,
            // after at most one more sleep.
            tokenSource.Cancel();
        }
        private void button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
