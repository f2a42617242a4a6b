/*
 * Immutable record for one legacy expense row, keyed by a long through LegacyRecord<long>. All
 * properties are required and init-only, so they must all be set in the parser's single object
 * initializer.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy
{
    using System;
    using UniversalMigrator.Storage.Legacy;

    /// <summary>
    /// <code>SELECT recid,fileid,invoiceid,cliid,[status],expid,adate,[description],
    /// amount,tax,billedunits,createdDate,createduserid FROM dbo.ActExpenses</code>
    /// </summary>
    internal partial record ExpenseEntry
        : LegacyRecord<long>
    {
        /// <summary>
        /// Holds the result of ActivityStatuses.Parse applied to the row's status string.
        /// </summary>
        public required ActivityStatus StatusCode { get; init; }

        public required Int64 MatterId { get; init; }

        /// <summary>
        /// Nullable: the parser stores the value left after ZeroIsNull, so this can be null.
        /// </summary>
        public required Int64? InvoiceId { get; init; }

        public required Int64 ClientId { get; init; }

        /// <summary>
        /// Read from the adate column through TryParseDateOnly, so only the date part is kept.
        /// </summary>
        public required DateOnly? Date { get; init; }

        public required Decimal Amount { get; init; }

        public required Decimal Tax { get; init; }

        public required Decimal Units { get; init; }

        public required String? Description { get; init; }

        public required String ExpenseActivityTemplate_Id { get; init; }

        public required DateOnly? Created_At { get; init; }

        public required String? Created_ByReferenceCode { get; init; }

        /// <summary>
        /// Appends Description to the base debugger display; Description may be null.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
        }
    }
}
