/*
 * Fills the participating contact cache by requesting one contact list for each matter id in the
 * matter list cache, fetched in descending id order with bounded concurrency.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;
using static ApiCacheHelper;

public class MatterParticipatingContactApiCache : DictionaryApiCache<long, MatterParticipatingContactListJson>
{
    public required MatterListApiCache Cache
    {
        protected get;
        init;
    }
    
    protected override IAsyncEnumerable<MatterParticipatingContactListJson> GetValuesAsync(ApiClient ApiClient) =>
        GetItemsAsync(Cache, x => ApiClient.MatterParticipatingContactList(x).SafeListAysnc());
}
