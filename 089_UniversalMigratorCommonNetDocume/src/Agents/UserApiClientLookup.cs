/*
 * Builds the map from user id to API client. Each pair in the Users id-to-value map is matched
 * with the first client under any ByUsers entry whose key Id equals the mapped value. Users with
 * no matching client are dropped.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage.InMemory;
using ApiClient = UniversalMigrator.Connectivity.NetDocuments.ApiClient;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class UserApiClientLookup
    : UserApiClientLookup<EmailUserJson, ApiClient, string>
{
    #region Overrides
    protected override async Task InitializeAsync()
    {
        // The cast requires Users to be a MapCache<string, string>; any other type throws here.
        this.ById = ((MapCache<string, string>)Users).Id_To_Value
            .Select(User => new
            {
                User,
                ApiClient = ApiClients.ByUsers.Where(y => y.Key.Id == User.Value).SelectMany(y => y, (y, z) => z).FirstOrDefault()
            })
            .Where(e => e.ApiClient is not null)
            .Select(e => new
            {
                Id = e.User.Key,
                e.ApiClient
            })
            .ToImmutableDictionary(x => x.Id, x => x.ApiClient)
            ;
    }
    #endregion Overrides
}
