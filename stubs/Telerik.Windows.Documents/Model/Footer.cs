// Stand-in for Telerik.Windows.Documents.Model.Footer (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class Footer : HeaderFooterBase
{
}
