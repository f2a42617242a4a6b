/*
 * Defines JSON keys for a tax agency record and the enum read from its "TaxAgencyConfig" key.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Name reads "DisplayName" and Type reads "TaxAgencyConfig", so these C# names differ from
    /// their keys; the two Tax_IsTracked keys are separate Booleans for sales and purchases.
    /// </summary>
    public static class TaxAgencySchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name = "DisplayName";
        /// <summary json-type="TaxAgencyType">
        /// 
        /// </summary>
        public const string Type = "TaxAgencyConfig";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string Tax_IsTrackedOnSales = "TaxTrackedOnSales";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string Tax_IsTrackedOnPurchases = "TaxTrackedOnPurchases";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Tax_RegistrationNumber = "TaxRegistrationNumber";

        #endregion
    }

    /// <summary>
    /// Attributes bind "USER_DEFINED" and "SYSTEM_GENERATED" to the Pascal-case members; Unknown
    /// stays the 0 default.
    /// </summary>
    public enum TaxAgencyType
    {
        Unknown,
        [JsonStringEnumMemberName("USER_DEFINED")]
        UserDefined,
        [JsonStringEnumMemberName("SYSTEM_GENERATED")]
        SystemGenerated,
    }
}
