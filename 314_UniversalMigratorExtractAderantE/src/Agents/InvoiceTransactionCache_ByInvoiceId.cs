/*
 * Indexes the InvoiceTransaction cache by Invoice_Id: GetValuesAsync hands the whole cache to
 * AsyncLookup as its values, and GetId gives each key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class InvoiceTransactionCache_ByInvoiceId : AsyncLookup<long, InvoiceTransaction>
{
    public required InvoiceTransactionCache Cache { protected get; init; }

    protected override long GetId(InvoiceTransaction Input)
        => Input.Invoice_Id;

    protected override IAsyncEnumerable<InvoiceTransaction> GetValuesAsync()
        => Cache;
}
