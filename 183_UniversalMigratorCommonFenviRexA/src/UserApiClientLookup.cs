/*
 * Builds a lookup from each user Id to an ApiClient authenticated as that user.
 */
namespace UniversalMigrator.Common.FenviRex.Agents;

using System.Collections.Immutable;
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents.Lookups;

public class UserApiClientLookup : UserApiClientLookup<UserJson, ApiClient, long>
{
  protected override async Task InitializeAsync()
  {
    // For each user, takes the first client whose ByUsers key has a matching Id. Users with no
    // such client are dropped rather than mapped to null.
    ById =
      (from User in Users.Id_To_Value
       let ApiClient =
       (from y in ApiClients.ByUsers
        where y.Key.Id == User.Value
        from z in y
        select z)
       .FirstOrDefault()
       select new { User, ApiClient })
      .Where(x => x.ApiClient is not null)
      .Select(x => new
      {
        Id = x.User.Key,
        ApiClient = x.ApiClient!
      })
    .ToImmutableDictionary(x => x.Id, x => x.ApiClient);
  }
}
