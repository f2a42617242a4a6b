/*
 * Maps each user's id to the first API client whose user key's Guid equals that user's value.
 * Users with no matching client are omitted.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Leap;

namespace UniversalMigrator.Extract.Leap.Agents
{
    public class UserApiClientLookup :
        UserApiClientLookup<UserJson, ApiClient, string>
    {
        protected override async Task InitializeAsync()
        {
            // For example, with users A→g1 and B→g2 and clients only under g1, ById holds only A's
            // id.
            ById = Users.Id_To_Value
                .Select(User => new
                {
                    User,
                    ApiClient = ApiClients.ByUsers
                            .Where(y => y.Key.Guid == User.Value)
                            .SelectMany(y => y)
                            .FirstOrDefault()
                })
                .Where(x => x.ApiClient != null)
                .Select(x => KeyValuePair.Create(x.User.Key, x.ApiClient!))
                .ToImmutableDictionary(x => x.Key, x => x.Value);
        }
    }
}
