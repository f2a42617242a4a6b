/*
 * Holds a description line's JSON detail: an optional tax code reference and a service date.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record DescriptionLineDetailJson : JsonRecord
{
    [JsonPropertyName("TaxCodeRef")]
    public RefJson? TaxCodeId { get; init; }

    /// <summary>
    /// The date goes through DateJsonToDateTimeOffsetConverter instead of the default reader, and
    /// stays null when the key is absent.
    /// </summary>
    [JsonPropertyName("ServiceDate")]
    [JsonConverter(typeof(DateJsonToDateTimeOffsetConverter))]
    public DateTimeOffset? Date { get; init; }
}
