using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// JSON property names for a payment record. "UnappliedAmt" is the part of "TotalAmt" not
    /// matched to lines. For example, a total of 100 with 80 applied leaves 20 unapplied.
    /// </summary>
    public static class PaymentSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string CurrencyId = "CurrencyRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string CustomerId = "CustomerRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string DepositToAccountId = "DepositToAccountRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ProjectId = "ProjectRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string PaymentMethodId = "PaymentMethodRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string TaxExemptionId = "TaxExemptionRef";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Note = "PrivateNote";

        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Amount_Total = "TotalAmt";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Amount_Unapplied = "UnappliedAmt";

        /// <summary json-type="System.Single">
        /// 
        /// </summary>
        public const string ExchangeRate = "ExchangeRate";

        /// <summary json-type="LineItemSchema[]">
        /// 
        /// </summary>
        public const string LineItems = "Line";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string TransactionSource = "TxnSource";

        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Date = "TxnDate";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string ReferenceCode = "PaymentRefNum";

        #endregion
    }

    /// <summary>
    /// Payment kind. Unknown is the zero default, and member names are the wire text.
    /// </summary>
    public enum PaymentType
    {
        Unknown,
        Cash,
        Check,
        CreditCard,
    }
}
