/*
 * Maps each user id to an authenticated API client for that user, built once in InitializeAsync.
 */
using UniversalMigrator.Agents.Lookups;

using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Caching;

using System.Collections.Immutable;
using System.Data;

namespace UniversalMigrator.Common.Clio.Agents;

public class UserApiClientLookup
: UserApiClientLookup
	<UserJson, CachedApiClient, long>
{
	protected override async Task InitializeAsync()
	{
		// Each Id_To_Value entry's value is matched against user ids in ByUsers, whose client
		// groups are flattened and the first client taken; entries with no match are left out.
		ById = Users.Id_To_Value.
				Select(User => new
					{
						User,
						ApiClient =
							ApiClients.
								ByUsers.
								Where(y => y.Key.Id == User.Value).
								SelectMany(y => y, (y, z) => z).
								FirstOrDefault()
					}).
				Where(s => s.ApiClient != null).
				Select(s => new { Id = s.User.Key, s.ApiClient }).
				ToImmutableDictionary(x => x.Id, x => x.ApiClient);
	}
}
