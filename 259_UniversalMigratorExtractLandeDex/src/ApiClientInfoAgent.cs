using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Agents;
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Extract.LandeDex.Agents;

/// <summary>
/// Reads the user behind each signed-in client; the queries read the user's firms through the
/// default one.
/// </summary>
internal class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
}
