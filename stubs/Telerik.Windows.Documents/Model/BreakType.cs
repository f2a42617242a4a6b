// Stand-in for Telerik.Windows.Documents.Model.BreakType (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public enum BreakType
{
    LineBreak,
    PageBreak
}
