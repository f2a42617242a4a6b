using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ClioGrow.Agents;
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

/// <summary>
/// Reads the user behind each signed-in client; the queries read as the default one.
/// </summary>
internal class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
}
