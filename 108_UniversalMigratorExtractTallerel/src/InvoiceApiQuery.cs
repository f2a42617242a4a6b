/*
 * Collects invoices for every project id held as a key in the cache's ByIds, and yields each
 * project's invoices in one flat stream.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class InvoiceApiQuery : ApiQuery<InvoiceJson>
{
    public required ProjectIdApiCache Cache { protected get; init; }
    
    protected override async IAsyncEnumerable<InvoiceJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        foreach (var ById in Cache.ByIds)
        {
            // Calls run one per project, each awaited before the next starts.
            ImmutableArray<InvoiceJson>? Invoices = await ApiClient.Invoices.ListByProjectAsync(ById.Key, Token).DefaultAwait();

            foreach (var Invoice in Invoices.EmptyIfNull())
            {
                yield return Invoice;
            }
        }
    }
}
