/*
 * Builds the body of an item request as a dynamic object. Each field is an Optional value whose
 * initial state is default. GetNextContent copies every field into a new ExpandoObject, one
 * chained call per field. The key for each field is taken from nameof, so renaming a property also
 * renames its key. The record implements IRequest<ItemJson>, which ties the request to the
 * ItemJson type.
 */
using System;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Being a record with init-only properties, a request is set up in an object initializer or
    /// copied with a with expression, then left unchanged.
    /// </summary>
    public record ItemRequest : RequestBase, IRequest<ItemJson>
    {
        /// <summary>
        /// SyncToken goes through AddProperty in GetNextContent, while each other string field
        /// ending in Id goes through AddRef.
        /// </summary>
        public Optional<string> SyncToken { get; init; } = default;

        public Optional<string> AssetAccountId { get; init; } = default;

        public Optional<string> ClassId { get; init; } = default;

        public Optional<string> ExpenseAccountId { get; init; } = default;

        public Optional<string> IncomeAccountId { get; init; } = default;

        public Optional<string> ParentItemId { get; init; } = default;

        public Optional<string> PrefVendorId { get; init; } = default;

        public Optional<string> PurchaseTaxCodeId { get; init; } = default;

        public Optional<string> SalesTaxCodeId { get; init; } = default;

        public Optional<string> TaxClassificationId { get; init; } = default;

        public Optional<ItemJsonType> Type { get; init; } = default;

        public Optional<string> Name { get; init; } = default;

        public Optional<string> Description { get; init; } = default;

        public Optional<bool> IsActive { get; init; } = default;

        public Optional<bool> IsSalesTaxIncluded { get; init; } = default;

        public Optional<bool> IsTaxable { get; init; } = default;


        /// <summary>
        /// The inner decimal? lets the Optional hold null as its value, which is separate from the
        /// Optional's own default state.
        /// </summary>
        public Optional<decimal?> PurchaseCost { get; init; } = default;

        public Optional<bool> PurchaseCost_IncludesTax { get; init; } = default;

        public Optional<string> PurchaseDesc { get; init; } = default;

        /// <summary>
        /// Unlike the other decimal fields, Inventory wraps a non-nullable decimal, so it cannot
        /// carry null as a value.
        /// </summary>
        public Optional<decimal> Inventory { get; init; } = default;

        public Optional<bool> Inventory_ShouldTrack { get; init; } = default;

        public Optional<DateTimeOffset?> Inventory_DateFrom { get; init; } = default;

        public Optional<decimal?> Inventory_ReorderPoint { get; init; } = default;

        public Optional<string> Sku { get; init; } = default;

        public Optional<decimal?> UnitPrice { get; init; } = default;



        /// <summary>
        /// A new ExpandoObject is made on each call, so no state carries over between calls; the
        /// chain adds keys in the order the properties are declared, with AddRef for the reference
        /// Ids and AddProperty for the rest.
        /// </summary>
        protected override object GetNextContent()
            => new ExpandoObject()
             .AddProperty(nameof(SyncToken), SyncToken)
             .AddRef(nameof(AssetAccountId), AssetAccountId)
             .AddRef(nameof(ClassId), ClassId)
             .AddRef(nameof(ExpenseAccountId), ExpenseAccountId)
             .AddRef(nameof(IncomeAccountId), IncomeAccountId)
             .AddRef(nameof(ParentItemId), ParentItemId)
             .AddRef(nameof(PrefVendorId), PrefVendorId)
             .AddRef(nameof(PurchaseTaxCodeId), PurchaseTaxCodeId)
             .AddRef(nameof(SalesTaxCodeId), SalesTaxCodeId)
             .AddRef(nameof(TaxClassificationId), TaxClassificationId)
             .AddProperty(nameof(Type), Type)
             .AddProperty(nameof(Name), Name)
             .AddProperty(nameof(Description), Description)
             .AddProperty(nameof(IsActive), IsActive)
             .AddProperty(nameof(IsSalesTaxIncluded), IsSalesTaxIncluded)
             .AddProperty(nameof(IsTaxable), IsTaxable)
             .AddProperty(nameof(PurchaseCost), PurchaseCost)
             .AddProperty(nameof(PurchaseCost_IncludesTax), PurchaseCost_IncludesTax)
             .AddProperty(nameof(PurchaseDesc), PurchaseDesc)
             .AddProperty(nameof(Inventory), Inventory)
             .AddProperty(nameof(Inventory_ShouldTrack), Inventory_ShouldTrack)
             .AddProperty(nameof(Inventory_DateFrom), Inventory_DateFrom)
             .AddProperty(nameof(Inventory_ReorderPoint), Inventory_ReorderPoint)
             .AddProperty(nameof(Sku), Sku)
             .AddProperty(nameof(UnitPrice), UnitPrice)
            ;
    }
}
