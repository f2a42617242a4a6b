// Stand-in for Telerik.Windows.Documents.Model.Span (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class Span : Inline
{
    public string Text { get; set; } = "";
}
