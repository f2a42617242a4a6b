/*
 * Streams payments for every cached project report item, one list call per item, using the item's
 * OrgId and Id.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;


internal class PaymentApiQuery :
    ApiQuery<PaymentJson>
{
    public required ProjectIdApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<PaymentJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        // Copies the cache values into an array first, so the loop walks a fixed set of items.
        ImmutableArray<ProjectReportItemJson> KeySource = [.. Cache.SafeValues];

        foreach (ProjectReportItemJson Item in KeySource)
        {
            // A null list result counts as no payments for that project.
            foreach (PaymentJson i in (await ApiClient.Payment.ListAsync(Item.OrgId, Item.Id, Token).DefaultAwait()).EmptyIfNull())
                yield return i;
        }
    }
}
