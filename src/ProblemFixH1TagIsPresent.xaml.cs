/*
 * Modal advice window: the constructor makes the main window its owner, centres it there and
 * blocks in ShowDialog until the button handler closes it.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixH1TagIsPresent.xaml
    /// </summary>
    public partial class ProblemFixH1TagIsPresent : MetroWindow
    {
        public ProblemFixH1TagIsPresent(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Blocks here, so callers resume only once the window closes.
            ShowDialog();
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
