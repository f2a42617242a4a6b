using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Extract.Honeybook.Agents;

/// <summary>
/// Reads the user behind each signed-in client; the queries read as the default one.
/// </summary>
internal class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.UserItem.GetCurrentUserAsync().DefaultAwait();
}
