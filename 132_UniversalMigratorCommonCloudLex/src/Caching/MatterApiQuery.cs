using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

/// <summary>
///     Fetches matters from the CloudLex API search list. Get the search list details instead of calling the show API
///     because it has lawyer/client names.
/// </summary>
/// <remarks>
///     This is calling the find matter cache, which was already fully downloaded with <see cref="CloudLexCacheBuilder.FindMatterCacheRefreshAsync(ApiClient, CancellationToken)" />
///     during the setup which calls that API at the beginning of every run.
/// </remarks>
public class MatterApiQuery :
    ApiQuery<MatterEditJson>
{
    /// <summary>
    /// Set at construction and readable only by this class and derived types. It holds the matter
    /// summaries loaded before the run, so enumerating it sends no search request.
    /// </summary>
    public required MatterSummaryApiCache Cache { protected get; init; }

    #region Methods

    protected override async IAsyncEnumerable<MatterEditJson> GetValuesAsync( ApiClient         ApiClient,
                                                                               UserJson          User,
                                                                               CancellationToken Token )
    {
        // Each cached summary leads to one edit request. The concurrency limit is read through a
        // delegate, so the current value is used rather than a value fixed here. Null results are
        // dropped, so a matter with no edit details yields nothing.
        await foreach( MatterEditJson record in Cache.ConvertAsync( async x => await ApiClient.Matter.GetEditAsync( x.Id,
                                                                                                                    Token ),
                                                                    () => AgentConcurrency.WebRequests ).WhereIsNotNull() )
            yield return record;
    }

    #endregion
}
