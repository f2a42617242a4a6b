/*
 * Fetches full contact records for each contact slug held in the contact ID cache, in descending
 * slug order, one API request per slug, with AgentConcurrency.WebRequests as the concurrency
 * setting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public class ContactApiQuery : ApiQuery<ContactJson>
{
    public required ContactIdApiCache Cache {protected get; init;}

    protected override async IAsyncEnumerable<ContactJson> GetValuesAsync(
        ApiClient ApiClient,
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken Token
    )
    {
        // Null responses are dropped, and all results are collected into a list before the first
        // one is yielded.
        await foreach (
            ContactJson item in Cache.SafeValues.OrderByDescending(x => x.Slug)
                .ToAsyncEnumerable()
                .ConvertAsync(x => ApiClient.Contact.GetAsync(x.Slug), () => AgentConcurrency.WebRequests)
                .WhereIsNotNull()
                .ToQuickListAsync()
                .DefaultAwait(Token)
        )
        {
            yield return item;
        }
    }
}
