/*
 * Builds ById, which maps each user key to one API client authenticated as that user.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Agents;

/// <summary>
/// UserApiClientLookup
/// </summary>
public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<UserJson, ApiClient, string>
{
	/// <summary>
	/// Initialize
	/// </summary>
	protected override async Task InitializeAsync()
	{
		// A user matches ByUsers entries whose key Id equals the user's value; the first client
		// among them is kept. Users with no match are omitted from ById.
		ById = Users.Id_To_Value
			.Select(User => new
			{
				User,
				ApiClient = ApiClients.ByUsers
					.Where(x => x.Key.Id == User.Value)
					.SelectMany(x => x, (x, y) => y)
					.FirstOrDefault()
			})
			.Where(x => x.ApiClient is not null)
			.Select(x => new { Id = x.User.Key, x.ApiClient })
			.ToImmutableDictionary(x => x.Id, x => x.ApiClient);
	}
}
