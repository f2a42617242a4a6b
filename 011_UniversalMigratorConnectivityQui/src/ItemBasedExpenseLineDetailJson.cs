/*
 * Holds an item-based expense line's JSON detail: customer, item, price level and tax code
 * references, billable status, quantity, unit price and amount.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record ItemBasedExpenseLineDetailJson : JsonRecord
{
    [JsonPropertyName("CustomerRef")]
    public RefJson? CustomerId { get; init; }

    [JsonPropertyName("ItemRef")]
    public RefJson? ItemId { get; init; }

    [JsonPropertyName("PriceLevelRef")]
    public RefJson? PriceLevelId { get; init; }

    [JsonPropertyName("TaxCodeRef")]
    public RefJson? TaxCodeId { get; init; }

    [JsonPropertyName("BillableStatus")]
    public BillableStatus Billable { get; init; }

    /// <summary>
    /// Qty maps to Unit_Count; this and the decimals below are non-nullable, so a missing key
    /// leaves 0 and cannot be told apart from an explicit zero.
    /// </summary>
    [JsonPropertyName("Qty")]
    public decimal Unit_Count { get; init; }

    [JsonPropertyName("UnitPrice")]
    public decimal Unit_Price { get; init; }

    /// <summary>
    /// Read as given and never derived here: Qty 2 with UnitPrice 5 and Amount 12 keeps 12.
    /// </summary>
    [JsonPropertyName("Amount")]
    public decimal Amount { get; init; }
}
