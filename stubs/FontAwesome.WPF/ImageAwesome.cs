// Stand-in for the FontAwesome.WPF icon control, which NuGet does not serve here.
// It is a blank control: it takes part in layout, visibility and enabling like the real one,
// but draws no icon art.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]

namespace FontAwesome.WPF
{
    public class ImageAwesome : Control
    {
    }
}
