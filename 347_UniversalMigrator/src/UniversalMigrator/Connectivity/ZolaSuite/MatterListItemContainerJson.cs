/*
 * Models one matter list entry for JSON: a practice area id and a matter id beside a nested matter
 * summary. Its debugger view comes from that summary.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Context;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// An auto-generated JSON container for the following schema:
/// MatterListItemContainerJson
/// </summary>
public record MatterListItemContainerJson : JsonRecord
{
    [JsonPropertyName(@"practiceAreaId"), JsonPropertyOrder(0)]
    public long PracticeAreaId
    {
        get;
        init;
    }
    [JsonPropertyName(@"matterId"), JsonPropertyOrder(1)]
    public long MatterId
    {
        get;
        init;
    }
    /// <summary>
    /// Starts as an empty summary, so a missing matterInfo key leaves an empty object rather than
    /// null.
    /// </summary>
    [JsonPropertyName(@"matterInfo"), JsonPropertyOrder(2)]
    public MatterSummaryJson MatterInfo
    {
        get;
        init;
    } = new();
    /// <summary>
    /// Extends the base display with only the nested summary, so the two outer ids are not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
        Add(MatterInfo);
    public MatterListItemContainerJson() : base() { }
}
