/*
 * Streams settlement lists by sending one list request for each matter id held in the matter list
 * cache, through the shared helper.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class SettlementListApiQuery : ApiQuery<SettlementListJson>
{
    /// <summary>
    /// Required, so it must be set at construction.
    /// </summary>
    public required MatterListApiCache Cache
    {
        protected get;
        init;
    }
    
    protected override IAsyncEnumerable<SettlementListJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
        GetItemsAsync(Cache, x => ApiClient.SettlementList(x).SafeListAysnc());
}
