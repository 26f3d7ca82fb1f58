/*
 * Lets the user turn each SEO check on or off, backed by the application's persisted settings. The
 * constructor copies every stored flag into its checkbox and then opens the window as a modal
 * dialog owned by the main window, so the constructor call does not return until the dialog
 * closes. Save copies every checkbox back into the same flags and persists them. Cancel closes
 * without writing anything, so the stored settings stay as they were. Adding a check means adding
 * a checkbox in the XAML plus one line in the constructor and one in SaveButton_Click.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace SEO_Checker
{
    /// <summary>
    /// Interaction logic for CheckSettings.xaml
    /// </summary>
    public partial class CheckSettings : MetroWindow
    {
        public MainWindow _mainWindow;
        /// <summary>
        /// Reads the settings into the checkboxes first and shows the dialog last, because
        /// ShowDialog blocks until the window closes.
        /// </summary>
        public CheckSettings(MainWindow mainWindow)
        {
            // Must run before any checkbox is touched, since it creates the named controls
            // declared in the XAML; until it runs those fields are null.
            InitializeComponent();

            _mainWindow = mainWindow;
            // Each line pairs one checkbox with one setting of the same name; the pairing must
            // match the matching assignment in SaveButton_Click, or a flag would be shown from one
            // setting and saved into another.
            CheckIfThereIsASiteMapCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfThereIsASiteMap;
            CheckIfServerSupportsCompressionCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfServerSupportsCompression;
            CheckIfTitleIsPresentCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfTitleIsPresent;
            CheckIfTitleTagIsCorrectLengthCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfTitleTagIsCorrectLength;
            CheckIfTitleTagMatchesPageContentCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfTitleTagMatchesPageContent;
            CheckIfDescriptionTagIsPresentCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfDescriptionTagIsPresent;
            CheckIfDescriptionTagIsCorrectLengthCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfDescriptionTagIsCorrectLength;
            CheckIfDescriptionTagMatchesPageContentCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfDescriptionTagMatchesPageContent;
            CheckIfH1TagIsPresentCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfH1TagIsPresent;
            CheckIfH1TagMatchesPageContentCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfH1TagMatchesPageContent;
            CheckForBrokenLinksCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForBrokenLinks;
            CheckForFaviconCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForFavicon;
            CheckPageLoadTimeCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckPageLoadTime;
            CheckIfURLIsRelevantToPageCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckIfURLIsRelevantToPage;
            CheckForJSMinificationCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForJSMinification;
            CheckForCSSMinificationCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForCSSMinification;
            CheckPageContentIsItThinCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckPageContentIsItThin;
            CheckPageContentIsASafeKeywordDensityCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckPageContentIsASafeKeywordDensity;
            CheckPageContentInternalUniquenessCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckPageContentInternalUniqueness;
            CheckInternalLinkAnchorTextRelevancyCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckInternalLinkAnchorTextRelevancy;
            CheckForSocialContentTagsIfShareButtonsArePresentCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForSocialContentTagsIfShareButtonsArePresent;
            // From here a few control and setting names differ (CheckForAltTagsOnImagesCheckbox to
            // CheckForAltTagsOnImage, CheckForNoIndexTags without the Checkbox suffix, and the two
            // duplicate-tag boxes to CheckForDescriptionTagDuplication and
            // CheckForTitleTagDuplication), so match them by these lines, not by name.
            CheckForAltTagsOnImagesCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForAltTagsOnImage;
            CheckForNoIndexTags.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForNoIndexTags;
            CheckIfDescriptionTagHasDuplicatesCheckbox.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForDescriptionTagDuplication;
            CheckIfTitleTagHasDuplicates.IsChecked = SEO_Checker.Properties.Settings.Default.CheckForTitleTagDuplication;

            // Owner is set before ShowDialog so that CenterOwner has a window to center on and the
            // dialog stays above the main window.
            Owner = Window.GetWindow(mainWindow);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Blocks here until the user presses Save or Cancel, or closes the window.
            ShowDialog();
        }

        /// <summary>
        /// Writes every checkbox back into the settings and then persists them all in one Save
        /// call.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; .Value needs each box to hold true or false, which
            // two-state checkboxes do after the constructor sets them from the stored bools.
            SEO_Checker.Properties.Settings.Default.CheckIfThereIsASiteMap = CheckIfThereIsASiteMapCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfServerSupportsCompression = CheckIfServerSupportsCompressionCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfTitleIsPresent = CheckIfTitleIsPresentCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfTitleTagIsCorrectLength = CheckIfTitleTagIsCorrectLengthCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfTitleTagMatchesPageContent = CheckIfTitleTagMatchesPageContentCheckbox.IsChecked.Value;
            // The order differs from the constructor, but each assignment stands alone, so the
            // order has no effect.
            SEO_Checker.Properties.Settings.Default.CheckForTitleTagDuplication = CheckIfTitleTagHasDuplicates.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfDescriptionTagIsPresent = CheckIfDescriptionTagIsPresentCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfDescriptionTagIsCorrectLength = CheckIfDescriptionTagIsCorrectLengthCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfDescriptionTagMatchesPageContent = CheckIfDescriptionTagMatchesPageContentCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckForDescriptionTagDuplication = CheckIfDescriptionTagHasDuplicatesCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfH1TagIsPresent = CheckIfH1TagIsPresentCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfH1TagMatchesPageContent = CheckIfH1TagMatchesPageContentCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckForBrokenLinks = CheckForBrokenLinksCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckForFavicon = CheckForFaviconCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckPageLoadTime = CheckPageLoadTimeCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckIfURLIsRelevantToPage = CheckIfURLIsRelevantToPageCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckForJSMinification = CheckForJSMinificationCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckForCSSMinification = CheckForCSSMinificationCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckPageContentIsItThin = CheckPageContentIsItThinCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckPageContentIsASafeKeywordDensity = CheckPageContentIsASafeKeywordDensityCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckPageContentInternalUniqueness = CheckPageContentInternalUniquenessCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckInternalLinkAnchorTextRelevancy = CheckInternalLinkAnchorTextRelevancyCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckForSocialContentTagsIfShareButtonsArePresent = CheckForSocialContentTagsIfShareButtonsArePresentCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckForAltTagsOnImage = CheckForAltTagsOnImagesCheckbox.IsChecked.Value;
            SEO_Checker.Properties.Settings.Default.CheckForNoIndexTags = CheckForNoIndexTags.IsChecked.Value;
            // Persists the values set above. Without this call the changes would last only in
            // memory for the current run.
            SEO_Checker.Properties.Settings.Default.Save();
            Close();
        }

        /// <summary>
        /// The constructor only read the settings, so closing here leaves every stored flag
        /// unchanged.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
