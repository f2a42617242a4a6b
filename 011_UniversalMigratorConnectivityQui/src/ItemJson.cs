/*
 * Holds one item record read from JSON with System.Text.Json, where each JsonPropertyName
 * attribute maps a JSON key onto a renamed init-only property. The debugger display override
 * chains onto the base builder and adds the item's type, name and active flag.
 */
using System;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.Quickbooks;

public record ItemJson : JsonBase
{
    /// <summary>
    /// The base builder is filled first, then the Type, Name and IsActive values are added to the
    /// type, data and status sections.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Name)
            .Status.IsEnabled(IsActive);
    }

    [JsonPropertyName("AssetAccountRef")]
    public RefJson? AssetAccountId { get; init; }

    [JsonPropertyName("ClassRef")]
    public RefJson? ClassId { get; init; }

    [JsonPropertyName("ExpenseAccountRef")]
    public RefJson? ExpenseAccountId { get; init; }

    [JsonPropertyName("IncomeAccountRef")]
    public RefJson? IncomeAccountId { get; init; }

    /// <summary>
    /// Only this reference is typed with ItemJson as its target; the other references use plain
    /// RefJson.
    /// </summary>
    [JsonPropertyName("ParentRef")]
    public RefJson<ItemJson>? ParentItemId { get; init; }

    /// <summary>
    /// The JSON "SubItem" flag lands here and is set independently of ParentItemId, so nothing in
    /// this record checks that the two agree.
    /// </summary>
    [JsonPropertyName("SubItem")]
    public bool ParentItemId_Exists { get; init; }

    [JsonPropertyName("PrefVendorRef")]
    public RefJson? PrefVendorId { get; init; }

    [JsonPropertyName("PurchaseTaxCodeRef")]
    public RefJson? PurchaseTaxCodeId { get; init; }

    [JsonPropertyName("SalesTaxCodeRef")]
    public RefJson? SalesTaxCodeId { get; init; }

    [JsonPropertyName("TaxClassificationRef")]
    public RefJson? TaxClassificationId { get; init; }

    [JsonPropertyName("Type")]
    public ItemJsonType Type { get; init; }

    [JsonPropertyName("Name")]
    public string? Name { get; init; }

    [JsonPropertyName("FullyQualifiedName")]
    public string? Name_FullyQualified { get; init; }

    [JsonPropertyName("Description")]
    public string? Description { get; init; }

    [JsonPropertyName("Active")]
    public bool IsActive { get; init; }

    [JsonPropertyName("SalesTaxIncluded")]
    public bool IsSalesTaxIncluded { get; init; }

    [JsonPropertyName("Taxable")]
    public bool IsTaxable { get; init; }

    /// <summary>
    /// Nullable decimals stay null when the key is absent, so a missing value can be told apart
    /// from 0; the plain bools fall back to false.
    /// </summary>
    [JsonPropertyName("PurchaseCost")]
    public decimal? PurchaseCost { get; init; }

    [JsonPropertyName("PurchaseTaxIncluded")]
    public bool PurchaseCost_IncludesTax { get; init; }

    [JsonPropertyName("PurchaseDesc")]
    public string? PurchaseDesc { get; init; }

    [JsonPropertyName("QtyOnHand")]
    public decimal? Inventory { get; init; }

    [JsonPropertyName("TrackQtyOnHand")]
    public bool Inventory_ShouldTrack { get; init; }

    [JsonPropertyName("InvStartDate")]
    public DateTimeOffset? Inventory_DateFrom { get; init; }

    [JsonPropertyName("ReorderPoint")]
    public decimal? Inventory_ReorderPoint { get; init; }

    [JsonPropertyName("UnitPrice")]
    public decimal? UnitPrice { get; init; }

    [JsonPropertyName("Sku")]
    public string? Sku { get; init; }

    /// <summary>
    /// Non-nullable, so an absent "Level" key leaves 0.
    /// </summary>
    [JsonPropertyName("Level")]
    public long Level { get; init; }
}
