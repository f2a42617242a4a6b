/*
 * Two abstract bases search one cabinet through ApiClient.Nev.SearchAsync. A subclass supplies the
 * remote search condition, and the results then stream through an overridable local filter before
 * each item is yielded. The cache variant keys items by string using
 * EnvIdComparers.StringComparer. The query variant also forwards a cancellation token to the
 * search.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public abstract class SearchApiCacheXX : CabinetApiDictionaryCache<string, NevJson>
{
    protected abstract SearchCondition RemoteSearchCondition();
    /// <summary>
    /// By default every search result passes through unchanged; an override can drop items after
    /// they arrive, without changing the remote query.
    /// </summary>
    protected virtual IAsyncEnumerable<NevJson> LocalFilterAsync(IAsyncEnumerable<NevJson> Source) => Source;

    protected override IEqualityComparer<string> GetIdsComparer() => EnvIdComparers.StringComparer;

    protected override async IAsyncEnumerable<NevJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet)
    {
        // The condition is built once per enumeration, before the search starts.
        SearchCondition RemoteSearchCondition = this.RemoteSearchCondition();

        await foreach (var Value in this.LocalFilterAsync(ApiClient.Nev.SearchAsync(CabinetId, RemoteSearchCondition)).DefaultAwait())
            yield return Value;
    }
}

public abstract class SearchApiQuery : CabinetQuery<NevJson>
{
    protected abstract SearchCondition RemoteSearchCondition();
    protected virtual IAsyncEnumerable<NevJson> LocalFilterAsync(IAsyncEnumerable<NevJson> Source) => Source;

    protected override async IAsyncEnumerable<NevJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet, CancellationToken Token)
    {
        SearchCondition RemoteSearchCondition = this.RemoteSearchCondition();

        // Unlike SearchApiCacheXX, the token reaches the search call itself, not only the
        // enumeration.
        await foreach (var Value in this.LocalFilterAsync(ApiClient.Nev.SearchAsync(CabinetId, RemoteSearchCondition, Token: Token)).DefaultAwait())
            yield return Value;
    }
}
