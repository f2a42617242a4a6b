// Stand-in for Telerik.Windows.Documents.Model.Break (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class Break : Inline
{
    public BreakType BreakType { get; set; }
}
