// Stand-in for Telerik.Windows.Documents.Model.WatermarkImageSettings (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class WatermarkImageSettings
{
    public System.Windows.Media.ImageSource ImageSource { get; set; }
}
