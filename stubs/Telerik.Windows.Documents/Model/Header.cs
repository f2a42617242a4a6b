// Stand-in for Telerik.Windows.Documents.Model.Header (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class Header : HeaderFooterBase
{
    public WatermarkSettings WatermarkSettings { get; set; }
}
