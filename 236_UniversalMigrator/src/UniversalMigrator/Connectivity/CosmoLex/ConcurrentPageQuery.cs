/*
 * Exposes an endpoint's paged listing as an async stream of items, fetched by a concurrent page
 * walker. Each enumeration builds a new walker from the query's page size, thread count and
 * look-ahead, and gives it a callback that asks the endpoint for one page.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.CosmoLex;

public abstract record ConcurrentPageQuery<TJson> : DisplayRecord, IAsyncEnumerable<TJson>
{
    /// <summary>
    /// Defaults are 50 items per page, one thread and one page of look-ahead.
    /// </summary>
    public int PageSize { get; init; } = 50;

    public int Threads { get; init; } = 1;

    public int LookAhead { get; init; } = 1;

    public abstract IAsyncEnumerator<TJson> GetAsyncEnumerator(CancellationToken cancellationToken = default);
}

public record ConcurrentPageQuery<TKey, TJson> :
    ConcurrentPageQuery<TJson>
    where TJson : IHasId<TKey>
{
    public required Endpoint<TKey, TJson> Endpoint { get; init; }

    public override IAsyncEnumerator<TJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        var builder = new ConcurrentPageWalker<TKey, TJson>();

        builder.PageSize = PageSize;
        builder.Threads = Threads;
        builder.LookAhead = LookAhead;

        builder.GetPageAsync =
            async Request =>
            {
                var response = await Endpoint.GetPageAsync(Request.Page, Request.PageSize, Request.Token).DefaultAwait();

                var page =
                    new GetPageResponse<TJson>
                    {
                        Values = response
                    };

                return page;
            };

        // Enumerating the query twice starts a fresh walker and requests the pages again.
        var result = builder.AsItems(cancellationToken).GetAsyncEnumerator(cancellationToken);

        return result;
    }
}
