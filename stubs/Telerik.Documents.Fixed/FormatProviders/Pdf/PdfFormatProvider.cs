// Stand-in for Telerik.Documents.Fixed.FormatProviders.Pdf.PdfFormatProvider (Telerik Document
// Processing, not served). Not supported: the stand-in RadFixedDocument carries no page content, so
// there is nothing to write; Export throws NotSupportedException.
using System.IO;
using Telerik.Documents.Fixed.FormatProviders.Pdf.Export;
using Telerik.Documents.Fixed.Model;

namespace Telerik.Documents.Fixed.FormatProviders.Pdf;

public class PdfFormatProvider
{
    public PdfExportSettings ExportSettings { get; set; } = new PdfExportSettings();

    public void Export(RadFixedDocument Document, Stream Output, TimeSpan? Timeout) =>
        throw new NotSupportedException("PDF export of a RadFixedDocument is not available: the Telerik Document Processing stand-in holds no fixed-page content.");
}
