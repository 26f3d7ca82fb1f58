/*
 * Displays a modal dialog, owned by and centred over the main window, from inside its own
 * constructor, and the click handler closes it so that the constructor can return.
 */
using MahApps.Metro.Controls;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.Versioning;
using System.Windows;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ProblemFixCompression.xaml
    /// </summary>
    public partial class ProblemFixCompression : MetroWindow
    {
        public ProblemFixCompression(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            InitializeComponent();
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click_1(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            // Closing ends the modal loop that the ShowDialog call in the constructor is waiting
            // on.
            Close();
        }
    }
}
