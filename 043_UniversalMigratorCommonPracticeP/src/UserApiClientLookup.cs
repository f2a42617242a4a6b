/*
 * Links user ids to API clients: during initialization each cached user's value is matched against
 * the Guid keys of the client groups, and the first client found is stored under that user's id.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents
{
    public class UserApiClientLookup
        : UserApiClientLookup<
            UserListJson, ApiClient, string>
    {
        protected override async Task InitializeAsync()
        {
            // Users with no matching client are left out of ById. Users must be a MapCache<string,
            // string>, or the cast throws.
            this.ById = ((MapCache<string, string>)this.Users).Id_To_Value.Select(x => new
            {
                User = x,
                ApiClient = this.ApiClients.ByUsers.Where(
                    y => y.Key.Guid == x.Value).SelectMany(y => y).FirstOrDefault()
            })
                .Where(x => x.ApiClient is not null)
                .Select(x => new { Id = x.User.Key, x.ApiClient })
                .ToImmutableDictionary(x => x.Id, x => x.ApiClient);
        }
    }
}
