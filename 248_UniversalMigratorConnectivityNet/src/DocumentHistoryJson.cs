/*
 * Holds one entry of a document's job history, as deserialized from the "history" array that
 * DocumentEndpoint.GetHistoryAsync reads. Each property maps one JSON key, and any absent key
 * stays null.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record DocumentHistoryJson : JsonRecord
{
    [JsonPropertyName("userDisplayName")]
    public string? UserDisplayName { get; init; }

    [JsonPropertyName("userGuid")]
    public string? UserGuid { get; init; }

    /// <summary>
    /// The JSON key is all lowercase, unlike the camelCase keys beside it, so it must match
    /// exactly.
    /// </summary>
    [JsonPropertyName("activitydatetime")]
    public DateTimeOffset? ActivityDateTime { get; init; }

    [JsonPropertyName("description")]
    public string? Description { get; init; }

    [JsonPropertyName("code")]
    public string? Code { get; init; }

    [JsonPropertyName("version")]
    public string? Version { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows Code as the type and Description as the data, then the user
        // and time.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Code)
            .Data.Add(Description)
            .Postfix.Add(UserDisplayName).Postfix.Add(ActivityDateTime);
    }
}
