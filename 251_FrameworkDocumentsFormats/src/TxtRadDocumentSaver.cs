/*
 * Turns a RadDocument into plain text in two steps. It first exports the document to HTML with
 * optional settings, then converts that HTML to text with FromHtmlToTxt. The stream form writes
 * the same string the string form returns. The option-taking methods are virtual.
 */
using System.IO;
using System;
using HtmlAgilityPack;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.FormatProviders.Html;

namespace Framework.Documents.Formats;

public class TxtRadDocumentSaver : IStreamSaver<RadDocument, HtmlExportSettings>, IStringSaver<RadDocument, HtmlExportSettings>
{
    public static TxtRadDocumentSaver Default { get; private set; } = new TxtRadDocumentSaver();

    public virtual void ToStream(RadDocument Input, Stream Output, Action<HtmlExportSettings>? Options)
    {
        // leaveOpen keeps the caller's stream usable after this writer is disposed. Disposing the
        // writer flushes the text into the stream. StreamWriter's default encoding is UTF-8
        // without a byte-order mark.
        using (StreamWriter streamWriter = new StreamWriter(Output, leaveOpen: true))
        {
            streamWriter.Write(ToString(Input, Options));
        }
    }

    public void ToStream(RadDocument Input, Stream Output)
    {
        this.ToStream(Input, Output, null);
    }

    public virtual string ToString(RadDocument Input, Action<HtmlExportSettings>? Options)
    {
        HtmlExportSettings settings = new();
        if (Options != null)
        {
            Options(settings);
        }

        // HtmlExportSettings shape the intermediate HTML only; the final text depends on how
        // FromHtmlToTxt reads that markup.
        var html = new HtmlFormatProvider { ExportSettings = settings }.Export(Input);
        return HtmlAgilityPack.Convert.FromHtmlToTxt(html);
    }

    public string ToString(RadDocument Input)
    {
        return this.ToString(Input, null);
    }
}
