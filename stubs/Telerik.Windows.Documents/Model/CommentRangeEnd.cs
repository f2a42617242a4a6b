// Stand-in for Telerik.Windows.Documents.Model.CommentRangeEnd (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class CommentRangeEnd : Inline
{
    public Comment Comment { get; set; }
}
