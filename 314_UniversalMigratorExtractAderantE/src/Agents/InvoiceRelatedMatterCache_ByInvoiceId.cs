/*
 * Indexes the InvoiceRelatedMatter cache by Invoice_Id: GetValuesAsync hands the whole cache to
 * AsyncLookup as its values, and GetId gives each entry's key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class InvoiceRelatedMatterCache_ByInvoiceId : AsyncLookup<long, InvoiceRelatedMatter>
{
    public required InvoiceRelatedMatterCache Cache { protected get; init; }

    protected override IAsyncEnumerable<InvoiceRelatedMatter> GetValuesAsync()
        => Cache;

    protected override long GetId(InvoiceRelatedMatter Input)
        => Input.Invoice_Id;
}
