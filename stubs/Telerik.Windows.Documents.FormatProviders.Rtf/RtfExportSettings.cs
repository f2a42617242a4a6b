// Stand-in for Telerik.Windows.Documents.FormatProviders.Rtf.RtfExportSettings (Telerik UI for WPF, not
// served): no setting is read; the export has one fixed form.
namespace Telerik.Windows.Documents.FormatProviders.Rtf;

public class RtfExportSettings
{
}
