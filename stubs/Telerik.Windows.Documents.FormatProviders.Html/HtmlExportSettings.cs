// Stand-in for Telerik.Windows.Documents.FormatProviders.Html.HtmlExportSettings (Telerik UI for WPF,
// not served): no setting is read; the export has one fixed form.
namespace Telerik.Windows.Documents.FormatProviders.Html;

public class HtmlExportSettings
{
}
