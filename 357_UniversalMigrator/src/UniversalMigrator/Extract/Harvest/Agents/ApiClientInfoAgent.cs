using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;

namespace UniversalMigrator.Extract.Harvest.Agents;

/// <summary>
/// Reads the user behind each signed-in client; the caches read as the default one.
/// </summary>
internal class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();
}
