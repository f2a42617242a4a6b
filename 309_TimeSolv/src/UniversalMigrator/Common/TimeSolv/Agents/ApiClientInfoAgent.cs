using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;

namespace UniversalMigrator.Common.TimeSolv.Agents;

/// <summary>
/// Names the user behind each signed-in client and makes the ApiClientInfoResults that the caches
/// and queries take their default client from.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override Task<UserJson?> GetUserAsync(ApiClient ApiClient) => ApiClient.Users.GetCurrentUserAsync();
}
