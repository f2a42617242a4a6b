/*
 * Exports a fixed-layout RadFixedDocument as PDF. Each call builds new export settings, lets the
 * caller adjust them, and hands them to a new PdfFormatProvider. Nothing carries over between
 * calls, so the shared Default instance holds no per-export state.
 */
using System.IO;
using Telerik.Documents.Fixed.FormatProviders.Pdf.Export;
using Telerik.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Documents.Fixed.Model;
using System;

namespace Framework.Documents.Formats;

public class PdfRadFixedDocumentSaver : IStreamSaver<RadFixedDocument, PdfExportSettings>
{
    public static PdfRadFixedDocumentSaver Default { get; private set; } = new PdfRadFixedDocumentSaver();

    public void ToStream(RadFixedDocument Input, Stream Output, Action<PdfExportSettings>? Options)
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
        // TimeSpan.MaxValue is passed as the export timeout, so the export is never cut short by
        // time.
        pdfFormatProvider.Export(Input, Output, TimeSpan.MaxValue);
    }

    public void ToStream(RadFixedDocument Input, Stream Output)
    {
        this.ToStream(Input, Output, null);
    }
}
