using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// JSON property names for a purchase record. "Credit" marks a purchase entered as a credit
    /// rather than a charge.
    /// </summary>
    public static class PurchaseSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string AccountId = "AccountRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string CurrencyId = "CurrencyRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string DepartmentId = "DepartmentRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string EntityId = "EntityRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string PaymentMethodId = "PaymentMethodRef";
        /// <summary json-type="EmployeeOrVendor">
        /// 
        /// </summary>
        public const string PaymentType = "PaymentType";

        /// <summary json-type="LineItemSchema[]">
        /// 
        /// </summary>
        public const string LineItems = "Line";

        /// <summary json-type="System.DateTime?">
        /// 
        /// </summary>
        public const string Date = "TxnDate";

        /// <summary json-type="PrintStatus">
        /// 
        /// </summary>
        public const string PrintStatus = "PrintStatus";

        /// <summary json-type="RemitAddressSchema">
        /// 
        /// </summary>
        public const string RemitAddress = "RemitToAddr";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string TransactionSource = "TxnSource";

        /// <summary json-type="LinkedTransactionSchema[]">
        /// 
        /// </summary>
        public const string LinkedTransactions = "LinkedTxn";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string DocNumber = "DocNumber";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Note = "PrivateNote";

        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Amount_Total = "TotalAmt";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsCredit = "Credit";

        #endregion
    }

    /// <summary>
    /// Kind of payee. Unknown is the zero default, and member names are the wire text.
    /// </summary>
    public enum EmployeeOrVendor
    {
        Unknown,
        Employee,
        Vendor
    }
}
