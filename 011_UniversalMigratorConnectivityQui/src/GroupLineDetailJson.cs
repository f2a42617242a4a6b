/*
 * Holds a group line's JSON detail: the group quantity and its nested lines, read into an
 * immutable array.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record GroupLineDetailJson : JsonRecord
{
    [JsonPropertyName("Quantity")]
    public decimal Quantity { get; init; }

    /// <summary>
    /// Null, not an empty array, when the JSON has no Line key.
    /// </summary>
    [JsonPropertyName("Line")]
    public ImmutableArray<LineItemJson>? LineItems { get; init; }
}
