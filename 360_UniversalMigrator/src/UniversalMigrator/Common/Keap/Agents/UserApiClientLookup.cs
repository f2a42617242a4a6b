/*
 * Builds the map from user id to API client by matching each user's value against the user keys in
 * ApiClients.ByUsers and taking the first client found.
 */
using System.Agents;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Keap;

namespace UniversalMigrator.Common.Keap.Agents;

public class UserApiClientLookup
	: UserApiClientLookup<UserJson, ApiClient, long>
{
	protected override async Task InitializeAsync()
	{
		ById = Users.Id_To_Value
			.Select(User =>
			{
				var ApiClient = ApiClients.ByUsers
					.Where(y => y.Key.Id == User.Value)
					.SelectMany(y => y, (y, z) => z)
					.FirstOrDefault();
				return new { User, ApiClient };
			})
			.Where(x => x.ApiClient != null)
			.Select(x => new { Id = x.User.Key, x.ApiClient })
			.ToImmutableDictionary(x => x.Id, x => x.ApiClient)!;
	}
}
