/*
 * Builds ById, which maps each stored user id to the first API client whose grouped user has a
 * matching UserId. Users with no such client are left out of ById.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<UserSummaryJson, ApiClient, long>
{
    protected override async Task InitializeAsync()
    {
        ById = Users.Id_To_Value.Select(User => new
            {
                User,
                ApiClient = ApiClients.ByUsers.Where(y => y.Key.UserId == User.Value).SelectMany(y => y, (y,z) => z).FirstOrDefault(),
            })
            .Where(x => x.ApiClient != null)
            .Select(x => new { User = x.User.Key, ApiClient = x.ApiClient! })
            .ToImmutableDictionary(x => x.User, x => x.ApiClient)
            ;
    }
}
