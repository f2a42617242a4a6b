/*
 * Indexes the InvoiceRelatedContact cache by Invoice_Id: GetValuesAsync hands the whole cache to
 * AsyncLookup as its values, and GetId gives each entry's key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class InvoiceRelatedContactCache_ByInvoiceId : AsyncLookup<long, InvoiceRelatedContact>
{
    public required InvoiceRelatedContactCache Cache { protected get; init; }

    protected override IAsyncEnumerable<InvoiceRelatedContact> GetValuesAsync()
        => Cache;

    protected override long GetId(InvoiceRelatedContact Input)
        => Input.Invoice_Id;
}
