/*
 * Holds one communication attachment's metadata as an immutable JSON record, shown in the debugger
 * by its file name.
 */
using System.Text.Json;


namespace UniversalMigrator.Connectivity.CenterBase;


public record DbCommunicationJsonAttachment : JsonRecord {
    /// <summary>
    /// A long, the same type as the index argument of
    /// CommunicationAttachmentEndpoint.DownloadAsync.
    /// </summary>
    public long Index {
        get;
        init;
    }

    public string? DisplayName {
        get;
        init;
    }

    public string? FileName {
        get;
        init;
    }

    public long FileSize {
        get;
        init;
    }

    public string? TempFilePath {
        get;
        init;
    }

    public string? EmailId {
        get;
        init;
    }

    public bool Excluded {
        get;
        init;
    }

    public bool ErrorSaving {
        get;
        init;
    }

    /// <summary>
    /// Appends FileName to the data shown by the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.FileName);
    }
}
