/*
 * Maps one matter status, a numeric id and its name, to and from JSON, and shows both in the
 * debugger.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Context;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// An auto-generated JSON container for the following schema:
/// MatterStatusJson
/// </summary>
public record MatterStatusJson : JsonRecord
{
    [JsonPropertyName(@"matterStatusId"), JsonPropertyOrder(0)]
    public long MatterStatusId
    {
        get;
        init;
    }
    /// <summary>
    /// Defaults to an empty string, so a status read without a matterStatusName key still has a
    /// non-null name.
    /// </summary>
    [JsonPropertyName(@"matterStatusName"), JsonPropertyOrder(1)]
    public string MatterStatusName
    {
        get;
        init;
    } = string.Empty;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
        Id.Add(value: MatterStatusId).
        Data.Add(value: MatterStatusName);
    public MatterStatusJson() : base() { }
}
