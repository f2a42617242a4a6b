using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

/// <summary>
/// Reads the user behind each signed-in client (who am I); the extraction and the import read and
/// write through the default one.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> (await ApiClient.User.GetCurrentUserAsync().DefaultAwait())?.Data;
}
