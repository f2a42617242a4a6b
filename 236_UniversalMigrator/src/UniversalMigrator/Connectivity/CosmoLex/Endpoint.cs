/*
 * Gives each API resource a base that holds the API client, turns page numbers into item ranges,
 * and fetches single items by key. Subclasses supply the URL fragment and may add query parameters
 * through the fill hooks, which run against a new dictionary on every request. Item requests use
 * the page fragment unless it is overridden.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.CosmoLex;

public abstract partial class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }
}

public abstract class Endpoint<TJson> : Endpoint
{
    public abstract ConcurrentPageQuery<TJson> GetQueryAsync();

    protected abstract string GetPageFragment();

    /// <summary>
    /// Pages are counted from zero here: page 2 with size 50 asks for the range 100 to 150.
    /// </summary>
    public virtual Task<ImmutableArray<TJson>?> GetPageAsync(long Page, long PageSize, CancellationToken Token = default) =>
        GetRangeAsync(Page * PageSize, (Page + 1) * PageSize, Token);

    protected virtual void FillPageUriParams(IDictionary<string, string> Target)
    {
    }

    IDictionary<string, string> PageUriParams()
    {
        var result = new Dictionary<string, string>();
        FillPageUriParams(result);
        return result;
    }

    public virtual Task<ImmutableArray<TJson>?> GetRangeAsync(long First, long Last, CancellationToken Token = default) =>
        ApiClient.GetRangeAsync<TJson>(First, Last, GetPageFragment(), PageUriParams(), Token);
}

public abstract class Endpoint<TKey, TJson> :
    Endpoint<TJson>
    where TJson : IHasId<TKey>
{
    /// <summary>
    /// Builds a query object only; no request is sent until it is enumerated.
    /// </summary>
    public override ConcurrentPageQuery<TJson> GetQueryAsync() =>
        new ConcurrentPageQuery<TKey, TJson>()
        {
            Endpoint = this
        };

    /// <summary>
    /// The key is formatted into a string, so long and string keys take the same request path.
    /// </summary>
    public virtual Task<TJson> GetItemAsync(TKey Id, CancellationToken Token = default) =>
        GetItemInternalAsync($"{Id}", Token);

    protected virtual void FillItemUriParams(IDictionary<string, string> Target)
    {
    }

    protected virtual string GetItemFragment() =>
        GetPageFragment();

    IDictionary<string, string> GetItemUriParams()
    {
        var result = new Dictionary<string, string>();
        FillItemUriParams(result);
        return result;
    }

    protected virtual Task<TJson> GetItemInternalAsync(string Id, CancellationToken Token = default) =>
        ApiClient.GetAsync<string, TJson>(GetItemFragment(), Id, GetItemUriParams(), Token);
}
