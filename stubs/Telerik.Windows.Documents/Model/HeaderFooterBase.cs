// Stand-in for Telerik.Windows.Documents.Model.HeaderFooterBase (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public abstract class HeaderFooterBase
{
    public RadDocument Body { get; set; }
}
