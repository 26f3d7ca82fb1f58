/*
 * Lets the user view and change the saved debugModeEnabled setting in a modal dialog. The
 * constructor sets the checkbox from the setting before ShowDialog blocks. Save writes the
 * checkbox back and persists it, while Cancel closes and leaves the setting unchanged. Logger
 * reads the same flag on every message to decide whether to append to debug.txt.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for DebugSettings.xaml
    /// </summary>
    public partial class DebugSettings : MetroWindow
    {
        public MainWindow _mainWindow;
        public DebugSettings(MainWindow mainWindow)
        {
            InitializeComponent();
            _mainWindow = mainWindow;

            if (SEO_Checker.Properties.Settings.Default.debugModeEnabled)
            {
                debugCheckbox.IsChecked = true;
            }
            else
            {
                debugCheckbox.IsChecked = false;
            }


            this.Owner = Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Blocks until Save or Cancel closes the window.
            this.ShowDialog();

        }
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an unset or indeterminate state counts as false
            // here.
            if(debugCheckbox.IsChecked == true)
            {
                SEO_Checker.Properties.Settings.Default.debugModeEnabled = true;
            }
            else
            {
                SEO_Checker.Properties.Settings.Default.debugModeEnabled = false;
            }
            // Without Save the change lasts only for this run of the application.
            SEO_Checker.Properties.Settings.Default.Save();             
            this.Close();
        }
    }
}
