/*
 * Streams custom field values matter by matter, sending one request for each matter id in the
 * matter list cache and calling ListAysnc on each result.
 */
using UniversalMigrator.Connectivity.MerusCase;


namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class MatterCustomFieldValueApiQuery : ApiQuery<MatterCustomFieldValueJson>
{
    /// <summary>
    /// Required, so it must be set at construction.
    /// </summary>
    public required MatterListApiCache Cache
    {
        protected get;
        init;
    }
    
    protected override IAsyncEnumerable<MatterCustomFieldValueJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
        GetItemsAsync(Cache, x => ApiClient.MatterCustomFieldValueList(x).ListAysnc());
}
