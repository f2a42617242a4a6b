// Stand-in for Telerik.Windows.Documents.Model.FloatingImageBlock (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class FloatingImageBlock : Inline
{
    public ImageInline ImageInline { get; set; }
}
