// Stand-in for Telerik.Windows.Documents.Model.Comment (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class Comment
{
    public RadDocument Body { get; set; }
}
