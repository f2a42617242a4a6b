/*
 * Converts a RadFlowDocument to plain text by exporting it to HTML and then converting the markup
 * to text. It mirrors the RadDocument text saver but uses Telerik's flow-model HTML provider.
 * Callers can get a string or have it written to their own stream, with optional HTML export
 * settings in both cases.
 */
using System.IO;
using System;
using HtmlAgilityPack;
using Telerik.Documents.Flow.Model;
using Telerik.Documents.Flow.FormatProviders.Html;

namespace Framework.Documents.Formats;

public class TxtRadFlowDocumentSaver : IStreamSaver<RadFlowDocument, HtmlExportSettings>, IStringSaver<RadFlowDocument, HtmlExportSettings>
{
    public static TxtRadFlowDocumentSaver Default { get; private set; } = new TxtRadFlowDocumentSaver();

    public virtual void ToStream(RadFlowDocument Input, Stream Output, Action<HtmlExportSettings>? Options)
    {
        // The writer leaves the caller's stream open. Disposing the writer flushes the text into
        // the stream before the method returns.
        using (StreamWriter streamWriter = new StreamWriter(Output, leaveOpen: true))
        {
            streamWriter.Write(ToString(Input, Options));
        }
    }

    public void ToStream(RadFlowDocument Input, Stream Output)
    {
        this.ToStream(Input, Output, null);
    }

    public virtual string ToString(RadFlowDocument Input, Action<HtmlExportSettings>? Options)
    {
        HtmlExportSettings settings = new();
        if (Options != null)
        {
            Options(settings);
        }

        // The second argument to Export is passed as null. The resulting HTML string is then
        // reduced to plain text by FromHtmlToTxt.
        var html = new HtmlFormatProvider { ExportSettings = settings }.Export(Input, null);
        return HtmlAgilityPack.Convert.FromHtmlToTxt(html);
    }

    public string ToString(RadFlowDocument Input)
    {
        return this.ToString(Input, null);
    }
}
