using System.Collections.Concurrent;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Reply to starting a user CSV import; ProcessId is the handle later polled for status.
/// </summary>
internal record ProcessUserCsvResponseJson : JsonBase
{
    /// <summary>
    /// Gets a value indicating whether the process has started.
    /// </summary>
    [JsonPropertyName("success")]
    [JsonInclude]
    public bool Started { get; init; }
    /// <summary>
    /// Gets the unique identifier for the process.
    /// </summary>
    [JsonPropertyName("process_id")]
    [JsonInclude]
    public string ProcessId { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(ProcessId)
            .Status.AddFlag(Started);
    }
}
