/*
 * Shows the given error messages in a modal window centred on owner. The constructor blocks in
 * ShowDialog until the button closes it, so building the window also shows it.
 */
using System.Collections.Generic;
using System.Windows;
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for ShowErrors.xaml
    /// </summary>
    public partial class ShowErrors : MetroWindow
    {
        public ShowErrors(Window owner, List<string> errors)
        {
            InitializeComponent();
            foreach (string error in errors)
            {
                ErrorList.Items.Add(error);
            }
            Owner = Window.GetWindow(owner);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
