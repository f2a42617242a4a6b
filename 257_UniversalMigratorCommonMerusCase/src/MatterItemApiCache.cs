/*
 * Fills the matter item cache by fetching each matter's item by its id from the matter list cache,
 * and drops fetches that return null.
 */
using UniversalMigrator.Connectivity.MerusCase;


namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class MatterItemApiCache : DictionaryApiCache<long, MatterItemJson>
{
    /// <summary>
    /// Required, so it must be set at construction.
    /// </summary>
    public required MatterListApiCache Cache
    {
        protected get;
        init;
    }
    
    protected override IAsyncEnumerable<MatterItemJson> GetValuesAsync(ApiClient ApiClient) =>
        GetItemsAsync(Cache, x => ApiClient.MatterItem.SafeGetAsync(x));
}
