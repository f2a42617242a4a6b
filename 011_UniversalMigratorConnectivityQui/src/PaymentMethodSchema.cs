/*
 * Defines JSON keys for a payment method record and the enum its "Type" key binds to.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class PaymentMethodSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name = "Name";
        /// <summary json-type="PaymentMethodType">
        /// 
        /// </summary>
        public const string Type = "Type";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsActive = "Active";

        #endregion
    }
    /// <summary>
    /// The attributes map the upper-case strings "CREDIT_CARD" and "NON_CREDIT_CARD" onto
    /// CreditCard and Other; Unknown has no attribute and, as the first member, is the 0 default.
    /// </summary>
    public enum PaymentMethodType
    {
        Unknown,
        [JsonStringEnumMemberName("CREDIT_CARD")]
        CreditCard,
        [JsonStringEnumMemberName("NON_CREDIT_CARD")]
        Other,
    }
}
