/*
 * Stand-in for the MahApps.Metro package, which NuGet here does not serve. It holds only the
 * members SEO_Checker calls: a plain Window as MetroWindow, the TextBox watermark and a modal
 * message over a window.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using MahApps.Metro.Controls.Dialogs;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// In this stub the window is a plain WPF Window, without the MahApps Metro title bar and
    /// styling.
    /// </summary>
    public class MetroWindow : Window
    {
        public MetroDialogSettings MetroDialogOptions { get; set; } = new MetroDialogSettings();
    }

    public static class TextBoxHelper
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.RegisterAttached(
            "Watermark", typeof(string), typeof(TextBoxHelper), new PropertyMetadata(null, OnWatermarkChanged));

        public static string GetWatermark(DependencyObject element)
        {
            return (string)element.GetValue(WatermarkProperty);
        }

        public static void SetWatermark(DependencyObject element, string value)
        {
            element.SetValue(WatermarkProperty, value);
        }

        private static void OnWatermarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox textBox)
            {
                textBox.TextChanged -= ShowWatermarkWhileEmpty;
                textBox.TextChanged += ShowWatermarkWhileEmpty;
                ShowWatermarkWhileEmpty(textBox, null);
            }
        }

        // The watermark is painted as the box's background while it holds no text.
        private static void ShowWatermarkWhileEmpty(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (textBox.Text.Length > 0)
            {
                textBox.ClearValue(Control.BackgroundProperty);
                return;
            }
            TextBlock watermark = new TextBlock { Text = GetWatermark(textBox), Foreground = Brushes.Gray, Margin = new Thickness(3, 0, 0, 0) };
            textBox.Background = new VisualBrush(watermark) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left };
        }
    }
}

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MetroDialogColorScheme
    {
        Accented
    }

    public class MetroDialogSettings
    {
        public MetroDialogColorScheme ColorScheme { get; set; }
    }

    public static class DialogManager
    {
        /// <summary>
        /// This stub blocks in a system message box and returns a finished Task. MahApps shows the
        /// dialog inside the window and returns a Task of MessageDialogResult that finishes when
        /// the user closes it.
        /// </summary>
        public static Task ShowMessageAsync(MetroWindow window, string title, string message)
        {
            MessageBox.Show(window, message, title);
            return Task.CompletedTask;
        }
    }
}
