/*
 * Streams injury lists matter by matter, sending one request for each matter id held in the matter
 * list cache.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class InjuryListApiQuery : ApiQuery<InjuryListJson>
{
    /// <summary>
    /// Required, so it must be set at construction.
    /// </summary>
    public required MatterListApiCache Cache
    {
        protected get;
        init;
    }
    
    protected override IAsyncEnumerable<InjuryListJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
        GetItemsAsync(Cache, x => ApiClient.InjuryList(x).SafeListAysnc());
}
