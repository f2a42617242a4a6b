/*
 * Builds the activity list cache by requesting each matter's activities, one request per matter id
 * held in the matter list cache.
 */
using UniversalMigrator.Connectivity.MerusCase;


namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class ActivityListApiCache : DictionaryApiCache<long, ActivityListJson>
{
    /// <summary>
    /// Required, so it must be set when the object is created.
    /// </summary>
    public required MatterListApiCache Cache
    {
        protected get;
        init;
    }

    protected override IAsyncEnumerable<ActivityListJson> GetValuesAsync(ApiClient ApiClient) =>
        GetItemsAsync(Cache, x => ApiClient.ActivityList(x).SafeListAysnc());
}
