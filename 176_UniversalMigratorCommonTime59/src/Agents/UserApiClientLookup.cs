/*
 * Maps each user key to a Time59 client, dropping users that have no matching client.
 */
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Time59.Agents;

using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Time59;
using UniversalMigrator.Connectivity.Time59.Legacy;
using System.Collections.Immutable;
using System.Linq;

public class UserApiClientLookup : UserApiClientLookup<User, ApiClient, long>
{
    protected override async Task InitializeAsync()
    {
        // Matches each entry's Value against the grouping key's Id and keys the result by the
        // entry's Key. Only the first matching client is kept.
        ById = Users.Id_To_Value
            .Select(User => new { User, ApiClient = ApiClients.ByUsers
            .Where(y => y.Key.Id == User.Value)
            .SelectMany(y => y).FirstOrDefault() })
            .Where(x => x.ApiClient != null)
            .Select(x => new { x.User.Key, x.ApiClient }).ToImmutableDictionary(x => x.Key, x => x.ApiClient);
    }
}
