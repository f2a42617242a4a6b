/*
 * Streams ledger entry lists by sending one list request for each matter id held in the matter
 * list cache, through the shared helper.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class LedgerEntryListApiQuery : ApiQuery<LedgerEntryListJson>
{
    /// <summary>
    /// Required, so it must be set at construction.
    /// </summary>
    public required MatterListApiCache Cache
    {
        protected get;
        init;
    }
    
    protected override IAsyncEnumerable<LedgerEntryListJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
        GetItemsAsync(Cache, x => ApiClient.LedgerEntryList(x).SafeListAysnc());
}
