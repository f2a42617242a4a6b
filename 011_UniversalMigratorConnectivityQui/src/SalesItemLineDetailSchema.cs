using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Keys inside a sales item line detail. "Qty" times "UnitPrice" gives the line amount, for
    /// example 2 × 10 = 20.
    /// </summary>
    public static class SalesItemLineDetailSchema
    {
        #region Details

        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ClassId = "ClassRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ItemId = "ItemRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ItemAccountId = "ItemAccountRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string TaxCodeId = "TaxCodeRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string TaxClassificationId = "TaxClassificationRef";
        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Date = "ServiceDate";
        /// <summary json-type="System.Single">
        /// 
        /// </summary>
        public const string Units_Count = "Qty";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Units_Price = "UnitPrice";

        #endregion
    }
}
