// Stand-in for Telerik.Documents.Flow.FormatProviders.Html.HtmlExportSettings (Telerik Document
// Processing, not served): no setting is read; the export has one fixed form.
namespace Telerik.Documents.Flow.FormatProviders.Html;

public class HtmlExportSettings
{
}
