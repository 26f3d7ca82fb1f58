/*
 * Shows a modal dialog centered over the window containing the passed element, blocking in its
 * constructor until the button closes it.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    public partial class ProblemFixWebsiteNotIndexed : MetroWindow
    {
        public object _mainWindow;
        public ProblemFixWebsiteNotIndexed(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            this.ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            // Closing ends the ShowDialog call, which lets the constructor and its caller resume.
            Close();
        }
    }
}
