/*
 * Holds one cost recovery entry as immutable data: all properties are init-only, so values are
 * fixed once set at construction or deserialization, and as a record it compares by value.
 * References are kept as strings, amounts and quantity as decimal, and mode fields as long
 * numbers.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails
{
    public record CostRecoveryDetailJson
        : JsonRecord
    {
        public string CostRecoveryGUID { get; init; }

        public string MatterGUID { get; init; }

        public string TaxCodeGUID { get; init; }

        public string TaskCodeGUID { get; init; }

        public string PurchaseSupplierCardGUID { get; init; }

        public long PurchaseMode { get; init; }

        /// <summary>
        /// The only date typed as DateTimeOffset, so it keeps its offset; DeletedDate below stays
        /// plain text.
        /// </summary>
        public DateTimeOffset TransactionDate { get; init; }

        public string TransactionNumber { get; init; }

        public decimal Quantity { get; init; }

        public decimal AmountEach { get; init; }

        public decimal IncTax { get; init; }

        public decimal TotalIncTax { get; init; }

        public decimal TotalExTax { get; init; }

        public decimal TotalTax { get; init; }

        public string BillingDescription { get; init; }

        public long BillingMode { get; init; }

        public string TaxCode { get; init; }

        public string NameFileAs { get; init; }

        public string InvoiceGUID { get; init; }

        public string InvoiceTransactionNumber { get; init; }

        public bool Deleted { get; init; }

        public string DeletedDetails { get; init; }

        /// <summary>
        /// Held as raw text, so no date parsing or validation happens on it.
        /// </summary>
        public string DeletedDate { get; init; }

        public long RowVersion { get; init; }

        public string CreatedByStaffId { get; init; }
    }
}
