/*
 * JSON shape with a "$type" tag, an id and a decimal Ratio that stays 0 when absent.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public class InvoiceJsonDebtor
{
    [JsonPropertyName("$type")]
    public string? JsonType { get; init; }
    public string? Id { get; init; }
    public decimal Ratio { get; init; }
}
