/*
 * Exports a flow-layout RadFlowDocument as PDF through Telerik's flow PDF provider. Settings are
 * created fresh per call and adjusted by the optional callback before export. The two-argument
 * overload is the plain saver form, with default settings.
 */
using System.IO;
using Telerik.Documents.Flow.FormatProviders.Pdf.Export;
using Telerik.Documents.Flow.FormatProviders.Pdf;
using Telerik.Documents.Flow.Model;
using System;

namespace Framework.Documents.Formats;

public class PdfRadFlowDocumentSaver : IStreamSaver<RadFlowDocument, PdfExportSettings>
{
    public static PdfRadFlowDocumentSaver Default { get; private set; } = new PdfRadFlowDocumentSaver();

    public void ToStream(RadFlowDocument Input, Stream Output, Action<PdfExportSettings>? Options)
    {
        PdfExportSettings pdfExportSettings = new PdfExportSettings();
        if (Options != null)
        {
            Options(pdfExportSettings);
        }

        PdfFormatProvider pdfFormatProvider = new PdfFormatProvider
        {
            ExportSettings = pdfExportSettings
        };
        // The maximum TimeSpan serves as the timeout, so a long export is not aborted.
        pdfFormatProvider.Export(Input, Output, TimeSpan.MaxValue);
    }

    public void ToStream(RadFlowDocument Input, Stream Output)
    {
        this.ToStream(Input, Output, null);
    }
}
