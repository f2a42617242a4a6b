using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// JSON property names for an item record. "SubItem" flags whether "ParentRef" is set.
    /// "QtyOnHand" and "ReorderPoint" only matter when "TrackQtyOnHand" is true.
    /// </summary>
    public static class ItemSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";

        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string AssetAccountId = "AssetAccountRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ExpenseAccountId = "ExpenseAccountRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string IncomeAccountId = "IncomeAccountRef";
        /// <summary json-type="TaxClassificationRefSchema?">
        /// 
        /// </summary>
        public const string TaxClassificationId = "TaxClassificationRef";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name = "Name";
        /// <summary json-type="System.String">
        /// </summary>
        public const string Name_FullyQualified = "FullyQualifiedName";

        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Inventory_DateFrom = "InvStartDate";

        /// <summary json-type="ItemJsonType">
        /// 
        /// </summary>
        public const string Type = "Type";
        /// <summary json-type="System.Single">
        /// 
        /// </summary>
        public const string Inventory = "QtyOnHand";
        /// <summary json-type="System.String">
        /// </summary>
        public const string Sku = "Sku";
        /// <summary json-type="System.Boolean">
        /// </summary>
        public const string IsSalesTaxIncluded = "SalesTaxIncluded";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string Inventory_ShouldTrack = "TrackQtyOnHand";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string SalesTaxCodeId = "SalesTaxCodeRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ClassId = "ClassRef";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string PurchaseCost_IncludesTax = "PurchaseTaxIncluded";
        /// <summary json-type="System.String">
        /// </summary>
        public const string Description = "Description";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string ParentItemId_Exists = "SubItem";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsTaxable = "Taxable";
        /// <summary json-type="System.Single">
        /// 
        /// </summary>
        public const string Inventory_ReorderPoint = "ReorderPoint";
        /// <summary json-type="System.String">
        /// </summary>
        public const string PurchaseDesc = "PurchaseDesc";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string PrefVendorId = "PrefVendorRef";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsActive = "Active";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string PurchaseTaxCodeId = "PurchaseTaxCodeRef";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string PurchaseCost = "PurchaseCost";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ParentItemId = "ParentRef";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string UnitPrice = "UnitPrice";
        /// <summary json-type="System.Int64">
        /// 
        /// </summary>
        public const string Level = "Level";

        #endregion
    }

    /// <summary>
    /// Item kind read from the item's "Type" key. Unknown is the zero default, and member names are
    /// the wire text.
    /// </summary>
    public enum ItemJsonType
    {
        Unknown,
        Inventory,
        Service,
        NonInventory,
        Category,
        Group,
    }
}
