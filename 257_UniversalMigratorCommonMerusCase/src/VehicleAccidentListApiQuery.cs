/*
 * Streams vehicle accident lists by sending one list request for each matter id taken from the
 * matter list cache, through the shared helper.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class VehicleAccidentListApiQuery : ApiQuery<VehicleAccidentListJson>
{
    /// <summary>
    /// Required, so it must be set at construction.
    /// </summary>
    public required MatterListApiCache Cache
    {
        protected get;
        init;
    }
    
    protected override IAsyncEnumerable<VehicleAccidentListJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
        GetItemsAsync(Cache, x => ApiClient.VehicleAccidentList(x).SafeListAysnc());
}
