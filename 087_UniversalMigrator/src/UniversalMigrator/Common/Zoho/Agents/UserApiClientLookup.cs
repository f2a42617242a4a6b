/*
 * Builds a lookup from user key to the API client that user authenticated as. It pairs each user
 * entry with the client groups keyed by that user's Id. Users with no matching client are left out
 * of the lookup.
 */
#region Imports

#region Directives

using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Json;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Cryptography;
using UniversalMigrator.Queuing;

#endregion

#endregion

namespace UniversalMigrator.Common.Zoho.Agents
{
    public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<UserJson, ApiClient, string>
    {
        protected override async Task InitializeAsync()
        {
            // For each Users entry, the entry's value is compared with the Id of each ByUsers key,
            // and the first client in the matching groups is kept. Example: entry ("k1", "u7"),
            // with user u7 mapped to clients c1 and c2, gives ById["k1"] = c1.
            ById = Users.Id_To_Value.Select(User => new
            {
                User,
                ApiClient = ApiClients.ByUsers.Where(x => x.Key.Id == User.Value).SelectMany(x => x, (x, y) => y).FirstOrDefault()
            }).Where(x => x.ApiClient is not null).Select(x => new
            {
                x.User.Key,
                x.ApiClient,
            }).ToImmutableDictionary(x => x.Key, x => x.ApiClient);
        }
    }
}
