// Stand-in for Telerik.Windows.Documents.Model.WatermarkSettings (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class WatermarkSettings
{
    public WatermarkImageSettings ImageSettings { get; set; }
}
