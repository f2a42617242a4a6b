/*
 * Holds a discount line's JSON detail: optional class, discount account and tax code references, a
 * percent flag and a percent rate.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record DiscountLineDetailJson : JsonRecord
{
    // Class ID
    [JsonPropertyName("ClassRef")]
    public RefJson? ClassId { get; init; }

    [JsonPropertyName("DiscountAccountRef")]
    public RefJson? DiscountAccountId { get; init; }

    [JsonPropertyName("TaxCodeRef")]
    public RefJson? TaxCodeId { get; init; }

    /// <summary>
    /// Stays false when the JSON omits PercentBased, so a missing flag reads the same as an
    /// explicit false.
    /// </summary>
    [JsonPropertyName("PercentBased")]
    public bool PercentBased { get; init; } = false;

    /// <summary>
    /// Nullable, so a missing DiscountPercent key gives null rather than 0.
    /// </summary>
    [JsonPropertyName("DiscountPercent")]
    public decimal? PercentDiscount { get; init; }
}
