/*
 * Builds the lookup from user ids to the API clients of matching LinkedIn users.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LinkedIn;
using UniversalMigrator.Agents.Lookups;

namespace UniversalMigrator.Common.LinkedIn.Agents
{
    public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<ContactJson, ApiClient, string>
    {
        protected override async Task InitializeAsync()
        {
            // Each user value is matched to the first client whose user's PublicIdentifier equals
            // it. Users with no match are left out of ById.
            ById = Users.Id_To_Value.Select(User => new { User, ApiClient = ApiClients.ByUsers.Where(y => y.Key.PublicIdentifier == User.Value).SelectMany(y => y).FirstOrDefault() }).Where(x => x.ApiClient != null).Select(x => new { Id = x.User.Key, x.ApiClient }).ToImmutableDictionary(x => x.Id, x => x.ApiClient);
        }
    }
}
