/*
 * Names the JSON keys of a discount line's detail object.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// PercentBased is a Boolean key and PercentDiscount a decimal under "DiscountPercent";
    /// ClassId, DiscountAccountId and TaxCodeId each hold a RefSchema object whose id sits under
    /// "value".
    /// </summary>
    public static class DiscountLineDetailSchema
    {
        #region Details

        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ClassId = "ClassRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string DiscountAccountId = "DiscountAccountRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string TaxCodeId = "TaxCodeRef";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string PercentBased = "PercentBased";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string PercentDiscount = "DiscountPercent";

        #endregion
    }
}
