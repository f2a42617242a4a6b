using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <inheritdoc />
public abstract record ProfileJson : JsonRecord<string>
{
    /// <inheritdoc />
    [JsonPropertyName("custom1")]
    public string? Custom1 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom1_description")]
    public string? Custom1_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom2")]
    public string? Custom2 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom2_description")]
    public string? Custom2_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom3")]
    public string? Custom3 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom3_description")]
    public string? Custom3_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom4")]
    public string? Custom4 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom4_description")]
    public string? Custom4_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom5")]
    public string? Custom5 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom5_description")]
    public string? Custom5_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom6")]
    public string? Custom6 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom6_description")]
    public string? Custom6_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom7")]
    public string? Custom7 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom7_description")]
    public string? Custom7_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom8")]
    public string? Custom8 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom8_description")]
    public string? Custom8_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom9")]
    public string? Custom9 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom9_description")]
    public string? Custom9_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom10")]
    public string? Custom10 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom10_description")]
    public string? Custom10_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom11")]
    public string? Custom11 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom11_description")]
    public string? Custom11_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom12")]
    public string? Custom12 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom12_description")]
    public string? Custom12_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom13")]
    public string? Custom13 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom14")]
    public string? Custom14 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom15")]
    public string? Custom15 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom16")]
    public string? Custom16 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom17")]
    public double? Custom17 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom18")]
    public double? Custom18 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom19")]
    public double? Custom19 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom20")]
    public double? Custom20 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom21")]
    public DateTimeOffset? Custom21 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom22")]
    public DateTimeOffset? Custom22 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom23")]
    public DateTimeOffset? Custom23 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom24")]
    public DateTimeOffset? Custom24 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom25")]
    public bool? Custom25 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom26")]
    public bool? Custom26 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom27")]
    public bool? Custom27 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom28")]
    public bool? Custom28 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom29")]
    public string? Custom29 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom29_description")]
    public string? Custom29_Description { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom30")]
    public string? Custom30 { get; init; }

    /// <inheritdoc />
    [JsonPropertyName("custom30_description")]
    public string? Custom30_Description { get; init; }
}
