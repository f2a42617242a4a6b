using System.IO;
using System;
using Telerik.Documents.Flow.Model;
using Telerik.Documents.Flow.FormatProviders.Html;

namespace Framework.Documents.Formats;

/// <summary>
/// Saves a flow document as HTML, either into a stream or as a string.
/// </summary>
public class HtmlRadFlowDocumentSaver : IStreamSaver<RadFlowDocument, HtmlExportSettings>, IStringSaver<RadFlowDocument, HtmlExportSettings>
{
    public virtual void ToStream(RadFlowDocument Input, Stream Output, Action<HtmlExportSettings>? Options)
    {
        // The writer leaves the caller's stream open and flushes the HTML into it when disposed.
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

        // TimeSpan.MaxValue lets a large document export for as long as it takes.
        return new HtmlFormatProvider { ExportSettings = settings }.Export(Input, TimeSpan.MaxValue);
    }

    public string ToString(RadFlowDocument Input)
    {
        return this.ToString(Input, null);
    }
}
