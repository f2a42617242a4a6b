/*
 * Maps one office location, its id and name, to and from JSON; the C# name MatterOfficeName is
 * bound to the officeName key.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Context;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// An auto-generated JSON container for the following schema:
/// OfficeLocationJson
/// </summary>
public record OfficeLocationJson : JsonRecord
{
    /// <summary>
    /// Uses the same key name as the office id in MatterSummaryJson.
    /// </summary>
    [JsonPropertyName(@"matterOfficeId"), JsonPropertyOrder(0)]
    public long MatterOfficeId
    {
        get;
        init;
    }
    [JsonPropertyName(@"officeName"), JsonPropertyOrder(1)]
    public string MatterOfficeName
    {
        get;
        init;
    } = string.Empty;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
        Id.Add(value: MatterOfficeId).
        Data.Add(value: MatterOfficeName);
    public OfficeLocationJson() : base() { }
}
