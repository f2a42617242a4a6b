// Stand-in for Telerik.Documents.Flow.FormatProviders.Pdf.PdfFormatProvider (Telerik Document
// Processing, not served): lays the flow model out with PdfSharpCore (see FlowPdfWriter). The timeout
// is accepted; the export does not stop early.
using System.IO;
using Telerik.Documents.Flow.FormatProviders.Pdf.Export;
using Telerik.Documents.Flow.Model;

namespace Telerik.Documents.Flow.FormatProviders.Pdf;

public class PdfFormatProvider
{
    public PdfExportSettings ExportSettings { get; set; } = new PdfExportSettings();

    public void Export(RadFlowDocument Document, Stream Output, TimeSpan? Timeout)
    {
        new FlowPdfWriter().Write(Document, Output);
    }
}
