/*
 * Shortcut extensions that save flow documents as PDF or DOCX and workbooks as CSV, using each
 * provider's default settings. Each file-name overload creates or overwrites the file and
 * delegates to its stream overload. The using declaration then closes the file when the method
 * ends, even on error.
 */
using Telerik.Documents.Flow.Model;
using System;
using Telerik.Documents.Spreadsheet.Model;
using System.IO;
using Telerik.Documents.Flow.FormatProviders.Pdf;
using Telerik.Documents.Flow.FormatProviders.Docx;

namespace Framework.Documents.Formats;

public static class SaveExtensions
{
    public static void SaveToPdf(this RadFlowDocument This, string FileName)
    {
        using var fs = File.Create(FileName);
        This.SaveToPdf(fs);
    }

    public static void SaveToPdf(this RadFlowDocument This, Stream Stream)
    {
        var pdfFormatProvider = new PdfFormatProvider();
        // TimeSpan.MaxValue as the timeout means the export has no time limit.
        pdfFormatProvider.Export(This, Stream, TimeSpan.MaxValue);
    }

    public static void SaveToDocx(this RadFlowDocument This, string FileName)
    {
        using var fs = File.Create(FileName);
        This.SaveToDocx(fs);
    }

    public static void SaveToDocx(this RadFlowDocument This, Stream Stream)
    {
        var docxFormatProvider = new DocxFormatProvider();
        docxFormatProvider.Export(This, Stream, TimeSpan.MaxValue);
    }

    public static void SaveToCsv(this Workbook This, string FileName)
    {
        using var fs = File.Create(FileName);
        This.SaveToCsv(fs);
    }

    public static void SaveToCsv(this Workbook This, Stream Stream)
    {
        // The CSV provider is fully qualified here; only the fixed-layout namespaces for PDF and
        // DOCX are imported.
        var csvFormatProvider = new Telerik.Documents.Spreadsheet.FormatProviders.TextBased.Csv.CsvFormatProvider();
        csvFormatProvider.Export(This, Stream, TimeSpan.MaxValue);
    }
}
