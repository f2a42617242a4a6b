/*
 * Builds a lookup from user ids to API clients by pairing each cached user with the first client
 * grouped under a user whose id matches.
 */
using System.Collections.Immutable;
using System.Data;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class UserApiClientLookup : UserApiClientLookup<UserJson, ApiClient, string> {
    protected override async Task InitializeAsync() {
        // Each Id_To_Value entry's value is compared with each ByUsers group key's Id; the first
        // matching client is kept, and users without one are dropped, so ById holds only matched
        // ids.
        this.ById = ((MapCache<string, string>)this.Users).Id_To_Value.Select(User => new {
            User,
            ApiClient = this.ApiClients.ByUsers.Where(y => y.Key.Id == User.Value).SelectMany(y => y, (_, z) => z).FirstOrDefault()
        }).Where(x => x.ApiClient is not null).Select(x => new {
            Id = x.User.Key,
            x.ApiClient
        }).ToImmutableDictionary(x => x.Id, x => x.ApiClient!);
    }
}
