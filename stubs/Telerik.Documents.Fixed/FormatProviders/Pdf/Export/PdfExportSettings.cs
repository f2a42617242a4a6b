// Stand-in for Telerik.Documents.Fixed.FormatProviders.Pdf.Export.PdfExportSettings (Telerik Document
// Processing, not served): no setting is read.
namespace Telerik.Documents.Fixed.FormatProviders.Pdf.Export;

public class PdfExportSettings
{
}
