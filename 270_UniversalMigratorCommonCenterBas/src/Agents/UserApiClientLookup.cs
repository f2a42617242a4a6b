/*
 * Builds a read-only lookup from each user id to one API client linked to that user. Users with no
 * linked client are left out.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase.Agents
{
    /// <summary>
    /// This class provides a method of representing collections as <see cref="Dictionary{TKey, TValue}"/>.
    /// </summary>
    public class UserApiClientLookup :
        UserApiClientLookup<UserJson, ApiClient, string>
    {
        protected override async Task InitializeAsync()
        {
            // Each ByUsers group whose key's UserId equals the user's value is flattened, and the
            // first client is kept. For example, if Id_To_Value maps "a" to 5 and a group keyed by
            // UserId 5 holds X then Y, ById["a"] is X.
            this.ById = this.Users.Id_To_Value
                .Select(User => new
                {
                    User,
                    ApiClient = this.ApiClients.ByUsers
                        .Where(y => y.Key.UserId == User.Value)
                        .SelectMany(y => y, (y, z) => z)
                        .FirstOrDefault()
                })
                .Where(x => x.ApiClient != null)
                .Select(x => new { Id = x.User.Key, ApiClient = x.ApiClient! })
                .ToImmutableDictionary(x => x.Id, x => x.ApiClient);
        }
    }
}
