using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Keys inside an item-based expense line detail. "Qty" times "UnitPrice" gives the line
    /// amount, for example 3 × 2.50 = 7.50.
    /// </summary>
    public static class ItemBasedExpenseLineDetailSchema
    {
        #region Details

        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string CustomerId = "CustomerRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ItemId = "ItemRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string PriceLevelId = "PriceLevelRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string TaxCodeId = "TaxCodeRef";
        /// <summary json-type="MarkupInfoSchema">
        /// 
        /// </summary>
        public const string Markup = "MarkupInfo";
        /// <summary json-type="BillableStatus">
        /// 
        /// </summary>
        public const string Billable = "BillableStatus";
        /// <summary json-type="System.Single">
        /// 
        /// </summary>
        public const string Unit_Count = "Qty";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Unit_Price = "UnitPrice";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Amount = "Amount";

        #endregion
    }
}
