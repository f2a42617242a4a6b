/*
 * Deserialization shapes for the booth list response: the page record holds the booths under the
 * "data" key, and each booth maps five string fields and adds its name to the debugger display.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Represents VFairs API response for booth list.
/// </summary>
public record BoothSummaryPageJson : ResponseJson
{
    /// <summary>
    /// Nullable, so a response without "data" leaves null rather than an empty array; callers must
    /// handle both.
    /// </summary>
    [JsonPropertyName("data")]
    public ImmutableArray<BoothSummaryJson>? Booths { get; init; }
}

/// <summary>
/// Represents a booth from VFairs API.
/// </summary>
public record BoothSummaryJson : JsonRecord<string>
{
    /// <summary>
    /// Every property is required, so System.Text.Json rejects a booth object missing any of these
    /// keys.
    /// </summary>
    [JsonPropertyName("name")]
    public required string Name { get; init; }

    [JsonPropertyName("booth_type")]
    public required string Booth_Type { get; init; }

    [JsonPropertyName("sequence")]
    public required string Sequence { get; init; }

    [JsonPropertyName("status")]
    public required string Status { get; init; }

    [JsonPropertyName("is_hide")]
    public required string Is_Hide { get; init; }

    [CompilerGenerated]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
