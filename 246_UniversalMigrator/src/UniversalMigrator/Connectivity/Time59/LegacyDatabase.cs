/*
 * Gathers the ListAsync readers of the sixteen legacy record types into one invoker set, used both
 * as this database's sources and by CsvEndpoint.ListAsync, which picks the invoker matching its
 * record type.
 */
using UniversalMigrator.Connectivity.Time59.Legacy;

namespace UniversalMigrator.Connectivity.Time59;

class LegacyDatabase : LegacyDatabaseBase
{
    protected override LegacyDatabaseInvokers GetSources()
    {
        return GetInvokers();
    }

    /// <summary>
    /// Builds a new set on every call. A type left out here makes CsvEndpoint.ListAsync for that
    /// type yield nothing after downloading.
    /// </summary>
    public static LegacyDatabaseInvokers GetInvokers()
    {
        var Sources = new LegacyDatabaseInvokers
        {
            Contact.ListAsync, 
            ContactNote.ListAsync,
            ExpenseActivity.ListAsync,
            ExpenseActivityTemplate.ListAsync,
            FeeActivity.ListAsync,
            Invoice.ListAsync,
            InvoiceItem.ListAsync,
            Matter.ListAsync,
            MatterNote.ListAsync,
            Payment.ListAsync,
            PaymentAllocation.ListAsync,
            TextSnippet.ListAsync,
            TimeActivity.ListAsync,
            TimeActivityNote.ListAsync,
            Timekeeper.ListAsync,
            User.ListAsync
        };

        return Sources;
    }
}
