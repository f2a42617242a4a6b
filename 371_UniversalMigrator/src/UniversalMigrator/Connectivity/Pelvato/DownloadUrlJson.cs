/*
 * Holds a download URL and a message. DocumentEndpoint downloads only when DownloadUrl is
 * non-blank, and debugger output shows both values.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

public record DownloadUrlJson : JsonRecord
{
    public string DownloadUrl { get; init; }
    public string Message { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add((IEnumerable<string>)[DownloadUrl, Message]);
    }
}
