/*
 * Holds a sales item line's JSON detail: class, item, item account, tax code and tax
 * classification references, plus a service date, quantity and unit price.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record SalesItemLineDetailJson : JsonRecord
{
    // Class ID
    [JsonPropertyName("ClassRef")]
    public RefJson? ClassId { get; init; }

    // Item ID
    [JsonPropertyName("ItemRef")]
    public RefJson? ItemId { get; init; }

    [JsonPropertyName("ItemAccountRef")]
    public RefJson? ItemAccountId { get; init; }

    [JsonPropertyName("TaxCodeRef")]
    public RefJson? TaxCodeId { get; init; }

    [JsonPropertyName("TaxClassificationRef")]
    public RefJson? TaxClassificationId { get; init; }

    /// <summary>
    /// Unlike the description detail, this date is a DateOnly read by the default serializer, with
    /// no custom converter attached.
    /// </summary>
    [JsonPropertyName("ServiceDate")]
    public DateOnly? Date { get; init; }

    /// <summary>
    /// Non-nullable, so a missing Qty or UnitPrice leaves 0; both are stored as given, and no line
    /// total is computed from them.
    /// </summary>
    [JsonPropertyName("Qty")]
    public decimal Units_Count { get; init; }

    [JsonPropertyName("UnitPrice")]
    public decimal Units_Price { get; init; }
}
