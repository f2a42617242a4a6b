using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Common.Seltalio.Agents;

/// <summary>
/// The client signed in as each stored user, by the stored user's id; users no client signed in as
/// are left out.
/// </summary>
public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<UserJson, ApiClient, string>
{
	protected override async Task InitializeAsync()
	{
		base.ById = Users.Id_To_Value
			.Select(User => (User.Key, ApiClient: ApiClients.ByUsers.Where(y => y.Key.Id == User.Value).SelectMany(y => y).FirstOrDefault()))
			.Where(x => x.ApiClient is not null)
			.ToImmutableDictionary(x => x.Key, x => x.ApiClient!);
	}
}
