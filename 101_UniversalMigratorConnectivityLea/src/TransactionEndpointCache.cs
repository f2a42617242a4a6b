/*
 * Caches transaction searches through EndpointCache's AcquireAsync. The key is built from the
 * search term and both optional dates, and the lambda runs the search on the wrapped
 * ITransactionEndpoint.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Transaction;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class TransactionEndpointCache(ITransactionEndpoint Base)
    : EndpointCache<ITransactionEndpoint>(Base), ITransactionEndpoint
{
    public Task<TransactionSearchResponseJson> SearchAsync(
        string SearchTerm, DateTimeOffset? FromDate = default, DateTimeOffset? TillDate = default, CancellationToken Token = default)
    {
        // A missing date leaves a null entry through the ?. chain, so a search with no dates has
        // the key [SearchTerm, null, null]. The token is excluded from the key.
        var cache_id = new List<string> { SearchTerm, FromDate?.Format()?.AsIso8601(), TillDate?.Format()?.AsIso8601() };
        return AcquireAsync(cache_id, () => Base.SearchAsync(SearchTerm, FromDate, TillDate, Token));
    }
}
