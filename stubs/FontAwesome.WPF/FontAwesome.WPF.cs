/*
 * Stand-in for the FontAwesome.WPF package, which NuGet here does not serve: a blank placeholder
 * element that takes the Icon and Spin that LoaderForm sets.
 */
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]

namespace FontAwesome.WPF
{
    public enum FontAwesomeIcon
    {
        Spinner
    }

    public class ImageAwesome : FrameworkElement
    {
        public FontAwesomeIcon Icon { get; set; }

        public bool Spin { get; set; }
    }
}
