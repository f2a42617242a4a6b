/*
 * Turns a subclass's single-page fetch into a page walker, then flattens the walker into one async
 * stream of items.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

/// <summary>
/// Base class for all endpoints that are read page by page.
/// </summary>
public abstract class PageEndpoint<TKey, TJson> : Endpoint
{
    public abstract Task<ImmutableArray<TJson>?> GetPageAsync(long Page, bool? ThrowOnException, CancellationToken Token);

    /// <summary>
    /// Each walker call passes its own page number and token to GetPageAsync. A null page result is
    /// passed on as null Values.
    /// </summary>
    public ConcurrentPageWalker<TJson> GetQuery(bool? ThrowOnException = null)
    {
        return new()
        {
            GetPageAsync = async x =>
            {
                var Values = await GetPageAsync(x.Page, ThrowOnException, x.Token);
                return new()
                {
                    Values = Values
                };
            }
        };
    }

    /// <summary>
    /// The caller's token goes to AsItems, not to GetQuery. Each page fetch uses the token that the
    /// walker supplies.
    /// </summary>
    public IAsyncEnumerable<TJson> ListAsync(bool? ThrowOnException = null, CancellationToken Token = default)
    {
        return GetQuery(ThrowOnException)
            .AsItems(Token);
    }
}
