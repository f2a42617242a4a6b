/*
 * Maps the JSON reply of the process-status call to typed counts, a percentage, the last message
 * and the message list. The percentage is what the user import checks while polling.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CenterBase;

internal record GetProcessStatusResponseJson : JsonBase
{
    [JsonPropertyName("status")]
    [JsonInclude]
    public long State { get; init; }
    [JsonPropertyName("num_completed")]
    [JsonInclude]
    public long ProcessedRecords { get; init; }
    [JsonPropertyName("num_records")]
    [JsonInclude]
    public long TotalRecords { get; init; }
    [JsonPropertyName("percentage_complete")]
    [JsonInclude]
    public decimal PercentComplete { get; init; }
    [JsonPropertyName("last_message")]
    [JsonInclude]
    public string LastMessage { get; init; }
    [JsonPropertyName("msgs")]
    [JsonInclude]
    public ImmutableList<object> Messages { get; init; }
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger view marks the process complete only at exactly 100 percent, so 99.5 shows
        // as incomplete.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(LastMessage)
            .Status.IsComplete(PercentComplete == 100);
    }
}
