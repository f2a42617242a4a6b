/*
 * Maps each user key to the first API client whose user Id matches that key's value. Users with no
 * matching client are left out of the map.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.AmazonS3;

namespace UniversalMigrator.Common.AmazonS3.Agents;

public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<UserJson, ApiClient, string>
{
	protected override async Task InitializeAsync()
	{
		// SelectMany flattens each user's group of clients so that FirstOrDefault takes one client
		// across all matching groups.
		ById = Users.Id_To_Value.
			Select(User => new
			{
				User,
				ApiClient = ApiClients.ByUsers.
					Where(y => y.Key.Id == User.Value).
					SelectMany(y => y, (y, z) => z).
					FirstOrDefault()
			}).
			Where(x => x.ApiClient is not null).
			Select(x => new { x.User.Key, x.ApiClient }).
			ToImmutableDictionary(x => x.Key, x => x.ApiClient);
	}
}
