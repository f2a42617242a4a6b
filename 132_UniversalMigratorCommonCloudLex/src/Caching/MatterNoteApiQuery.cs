using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

/// <summary>
///     Lists all matter notes, which requires iterating the matters from the search list to specify the matter ID to get
///     the matter note list for each, which is the only API that allows querying them because there's no top-level list.
/// </summary>
/// <remarks>
///     This is calling the find matter cache, which was already fully downloaded with <see cref="CloudLexCacheBuilder.FindMatterCacheRefreshAsync(ApiClient, CancellationToken)" />
///     during the setup which calls that API at the beginning of every run.
/// </remarks>
public class MatterNoteApiQuery :
    ApiQuery<MatterNoteJson>
{
    /// <summary>
    /// Supplies the matter IDs to ask notes for. It is set at construction and readable only by
    /// this class and derived types.
    /// </summary>
    public required MatterSummaryApiCache Cache { protected get; init; }

    #region Methods

    protected override async IAsyncEnumerable<MatterNoteJson> GetValuesAsync( ApiClient         ApiClient,
                                                                               UserJson          User,
                                                                               CancellationToken Token )
    {
        // Each matter gives its own note query stream. The merge runs up to the current web
        // request limit of them at once, so notes from different matters come out interleaved, not
        // grouped.
        await foreach( MatterNoteJson record in Cache.Select( x => ApiClient.MatterNote( x.Id )
                                                                            .GetQueryAsync() )
                                                     .MergeAsync( () => AgentConcurrency.WebRequests ) )
            yield return record;
    }

    #endregion
}
