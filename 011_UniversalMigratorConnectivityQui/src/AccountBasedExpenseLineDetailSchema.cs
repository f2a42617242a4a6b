/*
 * Holds the JSON property names for the detail object of an account-based expense line, so code
 * reading or writing that object uses one spelling per key; each summary's json-type names the
 * shape of the value under that key.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// The C# names differ from the keys: AccountId reads "AccountRef", whose value is a RefSchema
    /// object with the id under "value", and Tax reads "TaxAmount".
    /// </summary>
    public static class AccountBasedExpenseLineDetailSchema
    {
        #region Details

        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string AccountId = "AccountRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ClassId = "ClassRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string CustomerId = "CustomerRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string TaxCodeId = "TaxCodeRef";
        /// <summary json-type="BillableStatus">
        /// 
        /// </summary>
        public const string Billable = "BillableStatus";
        /// <summary json-type="TaxSchema">
        /// 
        /// </summary>
        public const string Tax = "TaxAmount";

        #endregion
    }
}
