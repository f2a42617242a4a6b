/*
 * Wraps the "history" array of the job-history response. GetHistoryAsync returns History
 * unchanged, so a missing array stays null.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record DocumentHistoryResponseJson : JsonRecord
{
    [JsonPropertyName("history")]
    public ImmutableArray<DocumentHistoryJson>? History { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows only the entry count.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddCount(History, "tx");
    }
}
