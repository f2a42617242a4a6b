/*
 * Queries sync data for one precedent key. When the key parses as a GUID, it wraps the result as a
 * content package and returns the first deserialized record's Precedent, or null.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class PrecedentEndpoint : Endpoint, IPrecedentEndpoint
{
    public async Task<Soap.Data.Precedent.Precedent?> GetAsync(string Key)
    {
        Soap.Data.Precedent.Precedent? ret = null;
        var Type = SyncDataType.Precedent;
        
        var Result = await ApiClient.QueryService.QueryData(ApiClient.GetAccessToken(), Type, Key);

        // The query has already run by this point, so a key that is not a GUID still costs a round
        // trip but yields null.
        if(Key.Parse().AsGuid().TryGetValue(default(Guid?)) is Guid Key2)
        {
            var Data = ContentPackages.CreateFromSyncData(Type, Key2, Result);
            var Record = Data.Deserialize<Sync>(Type).FirstOrDefault();
            ret = Record?.Precedent;
        }

        return ret;
    }
}
