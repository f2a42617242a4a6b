/*
 * Holds a reimburse line's JSON detail, reading the same keys as the discount detail: class,
 * discount account and tax code references plus the percent fields.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record ReimburseLineDetailJson : JsonRecord
{
    // Class ID
    [JsonPropertyName("ClassRef")]
    public RefJson? ClassId { get; init; }

    [JsonPropertyName("DiscountAccountRef")]
    public RefJson? DiscountAccountId { get; init; }

    [JsonPropertyName("TaxCodeRef")]
    public RefJson? TaxCodeId { get; init; }

    /// <summary>
    /// DiscountBased is filled from the PercentBased key and is false when that key is absent.
    /// </summary>
    [JsonPropertyName("PercentBased")]
    public bool DiscountBased { get; init; } = false;

    /// <summary>
    /// Null when the DiscountPercent key is missing.
    /// </summary>
    [JsonPropertyName("DiscountPercent")]
    public decimal? DiscountPercent { get; init; }
}
