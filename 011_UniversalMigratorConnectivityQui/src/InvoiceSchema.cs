using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// A reference whose target kind is carried alongside the id. Type is object so any kind of
    /// value can be held.
    /// </summary>
    public interface IPolyRef
    {
        /// <summary>
        /// The kind of the referenced target. PolyRefSchema gives its JSON key as "type".
        /// </summary>
        public object Type { get; }
    }

    /// <summary>
    /// JSON property names for an invoice record. "DocNumber" is exposed as ReferenceCode and
    /// "HomeBalance" as Balance. "Line" holds the line items, each keyed as in LineItemSchema.
    /// </summary>
    public static class InvoiceSchema
    {
        #region Details

        #region References

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ClassId = "ClassRef";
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
        public const string DepartmentId = "DepartmentRef";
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
        public const string RecurDataId = "RecurDataRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string SalesTermId = "SalesTermRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ShipMethodId = "ShipMethodRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string TaxExemptionId = "TaxExemptionRef";

        /// <summary json-type="CustomFieldValueSchema">
        /// A list of CustomFieldValues to assign custom information during record sync.
        /// </summary>
        public const string CustomFieldValues = "CustomField";
        #endregion

        #region General properties

        /// <summary json-type="NoteSchema">
        /// 
        /// </summary>
        public const string CustomerMemo = "CustomerMemo";

        /// <summary json-type="PostalAddressSchema">
        /// 
        /// </summary>
        public const string Address_ShipFrom = "ShipFromAddr";
        /// <summary json-type="PostalAddressSchema">
        /// 
        /// </summary>
        public const string Address_ShipTo = "ShipAddr";
        /// <summary json-type="PostalAddressSchema">
        /// 
        /// </summary>
        public const string Address_BillTo = "BillAddr";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string ReferenceCode = "DocNumber";

        /// <summary json-type="System.String[]">
        /// 
        /// </summary>
        public const string Email_To = "BillEmail";
        /// <summary json-type="System.String[]">
        /// 
        /// </summary>
        public const string Email_Cc = "BillEmailCc";
        /// <summary json-type="System.String[]">
        /// 
        /// </summary>
        public const string Email_Bcc = "BillEmailBcc";
        /// <summary json-type="EmailStatus">
        /// 
        /// </summary>
        public const string Email_Status = "EmailStatus";

        /// <summary json-type="System.DateTime?">
        /// 
        /// </summary>
        public const string Date = "TxnDate";
        /// <summary json-type="System.DateTime?">
        /// 
        /// </summary>
        public const string Shipping_Date = "ShipDate";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Shipping_TrackingNumber = "TrackingNum";

        /// <summary json-type="PrintStatus">
        /// 
        /// </summary>
        public const string PrintStatus = "PrintStatus";

        /// <summary json-type="LineItemSchema[]">
        /// 
        /// </summary>
        public const string LineItems = "Line";

        /// <summary json-type="LinkedTransactionSchema[]">
        /// 
        /// </summary>
        public const string LinkedTransactions = "LinkedTxn";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string TransactionSource = "TxnSource";

        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string DueDate = "DueDate";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Note = "PrivateNote";

        /// <summary json-type="System.Single">
        /// 
        /// </summary>
        public const string ExchangeRate = "ExchangeRate";

        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string Can_Pay_Via_Ach = "AllowOnlineACHPayment";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string Can_Pay_Via_CreditCard = "AllowOnlineCreditCardPayment";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string ApplyTaxAfterDiscount = "ApplyTaxAfterDiscount";

        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Balance = "HomeBalance";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Total = "TotalAmt";

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Url = "InvoiceLink";
        #endregion

        #endregion
    }

    /// <summary>
    /// Invoice email state read from "EmailStatus". NotSet is a value the service sends and is
    /// distinct from Unknown, the zero default.
    /// </summary>
    public enum EmailStatus
    {
        Unknown,
        NotSet,
        NeedToSend,
        EmailSent
    }

    /// <summary>
    /// Print state read from "PrintStatus". NotSet is a value the service sends and is distinct
    /// from Unknown, the zero default.
    /// </summary>
    public enum PrintStatus
    {
        Unknown,
        NotSet,
        NeedToPrint,
        PrintComplete
    }
}
