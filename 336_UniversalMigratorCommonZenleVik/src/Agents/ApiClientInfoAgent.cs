using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Common.ZenleVik.Agents;

/// <summary>
/// Names the user behind each signed-in client and makes the ApiClientInfoResults that the queries
/// and agents take their default client from.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	/// <summary>
	/// The current user; none (a failed call included) counts as not signed in.
	/// </summary>
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
}
