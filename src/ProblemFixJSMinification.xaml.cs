/*
 * Shows a modal dialog owned by the main window as part of construction, so the caller's new
 * expression blocks until the button handler closes it.
 */
using MahApps.Metro.Controls;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixJSMinification.xaml
    /// </summary>
    public partial class ProblemFixJSMinification : MetroWindow
    {
        public ProblemFixJSMinification(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            // Centring on the owner depends on Owner having been assigned on the line above.
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click_1(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }
    }
}
