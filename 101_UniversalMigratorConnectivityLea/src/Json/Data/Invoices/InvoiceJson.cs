/*
 * Holds one invoice row as an immutable record whose init-only properties are set once at
 * creation; identifiers are strings, money amounts are decimals, and status and row version are
 * longs.
 */
using System;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;

/// <summary>
/// Record equality compares these properties by value, so two rows that differ only in
/// InvoiceRowVers are not equal.
/// </summary>
public record InvoiceJson
    : System.Text.Json.JsonRecord,
      System.IEquatable<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices.InvoiceJson>
{
        public string InvoiceGUID { get; init; }

        public long InvoiceRowVers { get; init; }

        public string MatterGUID { get; init; }

        public string MatterNo { get; init; }

        public long StatusID { get; init; }

        public string Status { get; init; }

        public string ActingStaffGUID { get; init; }

        public string StaffActing { get; init; }

        public string ResponsibleStaffGUID { get; init; }

        public string StaffResponsible { get; init; }

        public string DebtorGUID { get; init; }

        public string Debtor { get; init; }

        public bool IsSplit { get; init; }

        public decimal InvoiceTotal { get; init; }

        public decimal InvoiceBalanceDue { get; init; }

        public string TransactionNumber { get; init; }

        /// <summary>
        /// TransactionDate is a DateTime.
        /// </summary>
        public System.DateTime TransactionDate { get; init; }

        public string Memo { get; init; }

        /// <summary>
        /// DueDate is kept as a plain string and never parsed here.
        /// </summary>
        public string DueDate { get; init; }

        public string Email { get; init; }

        public string LayoutGUID { get; init; }
}
