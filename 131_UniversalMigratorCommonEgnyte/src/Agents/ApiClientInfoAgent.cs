using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Common.Egnyte.Agents;

/// <summary>
/// Resolves the user behind each signed-in client, for the caches that read through the default
/// client.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();
}
