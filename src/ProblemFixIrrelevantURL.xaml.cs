/*
 * Modal dialog with advice on replacing an unsuitable page address; it opens as soon as it is
 * constructed, and its single button closes it.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixIrrelevantURL.xaml
    /// </summary>
    public partial class ProblemFixIrrelevantURL : MetroWindow
    {
        public ProblemFixIrrelevantURL(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            this.Owner = System.Windows.Window.GetWindow(mainWindow);
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Control returns to the caller only after the button handler calls Close or the user
            // closes the window.
            this.ShowDialog();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
