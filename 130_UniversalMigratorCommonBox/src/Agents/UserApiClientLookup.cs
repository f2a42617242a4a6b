/*
 * Builds the ById map from each user key to a matching API client when the lookup initializes.
 */
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Common.Box.Agents
{
	public class UserApiClientLookup : UniversalMigrator.Agents.Lookups.UserApiClientLookup<global::Box.Sdk.Gen.Schemas.UserFull, UniversalMigrator.Connectivity.Box.ApiClient, string>
	{
		protected override async System.Threading.Tasks.Task InitializeAsync()
		{
			// Each user's value is compared with the Id of each client group's key; the first
			// client of the first matching group is kept, and unmatched users are dropped.
			ById = Users.Id_To_Value
				.Select(User =>
				(
					User: User,
					ApiClient: ApiClients.ByUsers.Where(y => y.Key.Id == User.Value).SelectMany(y => y, (y, z) => z).FirstOrDefault()
				))
				.Where(x => x.ApiClient != default)
				.Select(x => (User: x.User.Key, x.ApiClient))
				.ToImmutableDictionary(x => x.User, x => x.ApiClient);
		}
	}
}
