/*
 * Maps each user key to one API client, matched through the user and API client lookups.
 */
using System.Threading.Tasks;
using System.Data;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.CasePeer;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Common.CasePeer.Agents
{
	public class UserApiClientLookup : UserApiClientLookup<CaseWorkerJson, ApiClient, string>
	{
		protected override async Task InitializeAsync()
		{
			// Takes the first client from any ByUsers group whose key Id equals the user's value;
			// users with no match are left out of ById.
			ById = Users.Id_To_Value.Select(User => new { User, ApiClient = ApiClients.ByUsers.Where(y => y.Key.Id == User.Value).SelectMany(y => y).FirstOrDefault() })
				.Where(x => x.ApiClient != null)
				.Select(x => new { Id = x.User.Key, ApiClient = x.ApiClient })
				.ToImmutableDictionary(x => x.Id, x => x.ApiClient);
		}
	}
}
