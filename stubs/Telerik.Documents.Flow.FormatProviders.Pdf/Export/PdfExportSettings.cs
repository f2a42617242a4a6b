// Stand-in for Telerik.Documents.Flow.FormatProviders.Pdf.Export.PdfExportSettings (Telerik Document
// Processing, not served): no setting is read; the export has one fixed form.
namespace Telerik.Documents.Flow.FormatProviders.Pdf.Export;

public class PdfExportSettings
{
}
