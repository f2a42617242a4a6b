using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Common.Galnonix.Agents;

/// <summary>
/// Finds the client signed in as the user that a migrated user became.
/// </summary>
public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<UserJson, ApiClient, string>
{
	protected override async Task InitializeAsync()
	{
		// Ids without a matching client are left out; where several clients match, the first one
		// is used.
		ById = Users.Id_To_Value
			.Select(User => new
			{
				User,
				ApiClient = ApiClients.ByUsers
					.Where(y => y.Key.Id == User.Value)
					.SelectMany(y => y, (y, z) => z)
					.FirstOrDefault()
			})
			.Where(x => x.ApiClient is not null)
			.ToImmutableDictionary(x => x.User.Key, x => x.ApiClient!);
	}
}
