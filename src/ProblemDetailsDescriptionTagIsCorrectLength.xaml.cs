/*
 * Shows a modal window with a page address and the length and contents of its description tag,
 * taken from the SEOProblem's details, plus a clickable address and a close button.
 */
using MahApps.Metro.Controls;

namespace SEO_Checker
{
    public partial class ProblemDetailsDescriptionTagIsCorrectLength : MetroWindow
    {
        string URLtoOpen;

        public ProblemDetailsDescriptionTagIsCorrectLength(dynamic mainWindow, SEOProblem SEOProblemClicked)
        {
            URLtoOpen = SEOProblemClicked.URLAddress;

            InitializeComponent();

            // Appends the value to the label's existing text; a null Content adds nothing, since
            // null concatenates as empty. details must be a CheckDescriptionObject, or the as-cast
            // yields null and the member access throws.
            YourDescriptionTagLength.Content = YourDescriptionTagLength.Content?.ToString() + (SEOProblemClicked.details as CheckDescriptionObject).descriptionLength.ToString();
            YourDescriptionTagContentsAre.Content = YourDescriptionTagContentsAre.Content?.ToString() + (SEOProblemClicked.details as CheckDescriptionObject).descriptionContents;

            URLToShow.Content = SEOProblemClicked.URLAddress;
            Owner = System.Windows.Window.GetWindow(mainWindow);
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            ShowDialog();
        }

        private void button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        private void URLToShow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start(URLtoOpen);
        }
    }
}
