/*
 * Writes a RadDocument as RTF, either to a caller's stream or to a returned string. Both routes
 * build new RtfExportSettings, run the optional callback on them, and export through a new
 * RtfFormatProvider. The option-taking methods are virtual so subclasses can change the export.
 * The short overloads pass null for default settings.
 */
using System.IO;
using Telerik.Windows.Documents.FormatProviders.Rtf;
using Telerik.Windows.Documents.Model;
using System;

namespace Framework.Documents.Formats;

public class RtfRadDocumentSaver : IStreamSaver<RadDocument, RtfExportSettings>, IStringSaver<RadDocument, RtfExportSettings>
{
    public static RtfRadDocumentSaver Default { get; private set; } = new RtfRadDocumentSaver();

    public virtual void ToStream(RadDocument Input, Stream Output, Action<RtfExportSettings>? Options = null)
    {
        RtfExportSettings settings = new RtfExportSettings();
        if (Options != null)
        {
            Options(settings);
        }

        RtfFormatProvider rtfFormatProvider = new RtfFormatProvider { ExportSettings = settings };
        // The caller's stream is written to but not disposed here; its lifetime stays with the
        // caller.
        rtfFormatProvider.Export(Input, Output);
    }

    public void ToStream(RadDocument Input, Stream Output)
    {
        this.ToStream(Input, Output, null);
    }

    public virtual string ToString(RadDocument Input, Action<RtfExportSettings>? Options)
    {
        RtfExportSettings settings = new RtfExportSettings();
        if (Options != null)
        {
            Options(settings);
        }

        RtfFormatProvider rtfFormatProvider = new RtfFormatProvider { ExportSettings = settings };
        // The string overload of Export returns the RTF text directly, with no stream involved.
        return rtfFormatProvider.Export(Input);
    }

    public string ToString(RadDocument Input)
    {
        return this.ToString(Input, null);
    }
}
