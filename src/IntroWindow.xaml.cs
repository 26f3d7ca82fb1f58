using System;
using System.Windows;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for IntroWindow.xaml
    /// </summary>
    public partial class IntroWindow : MetroWindow
    {
        public IntroWindow()
        {
            InitializeComponent();
        }

        //brings back the main window, which the internet connection check waits for
        private void IntroWindow_Closed(object sender, EventArgs e)
        {
            Application.Current.MainWindow.Show();
            MainWindow.LoadedMainWindow = true;
        }
    }
}
