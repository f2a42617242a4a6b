// Stand-in for Telerik.Windows.Documents.Model.ImageInline (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class ImageInline : Inline
{
    public System.Windows.Media.ImageSource ImageSource { get; set; }
}
