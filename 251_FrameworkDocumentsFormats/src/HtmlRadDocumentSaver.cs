using System.IO;
using System;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.FormatProviders.Html;

namespace Framework.Documents.Formats;

/// <summary>
/// Saves a rich-text document as HTML, either into a stream or as a string.
/// </summary>
public class HtmlRadDocumentSaver : IStreamSaver<RadDocument, HtmlExportSettings>, IStringSaver<RadDocument, HtmlExportSettings>
{
    public virtual void ToStream(RadDocument Input, Stream Output, Action<HtmlExportSettings>? Options)
    {
        // The writer leaves the caller's stream open and flushes the HTML into it when disposed.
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

        return new HtmlFormatProvider { ExportSettings = settings }.Export(Input);
    }

    public string ToString(RadDocument Input)
    {
        return this.ToString(Input, null);
    }
}
