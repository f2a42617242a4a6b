using UniversalMigrator.Connectivity.RocketMatter;
namespace UniversalMigrator.Common.RocketMatter.Agents;

/// <summary>
/// Names the user behind each signed-in client and makes the ApiClientInfoResults that the caches
/// and agents take their default client from.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	/// <summary>
	/// A response without data gives no user, so that client counts as not signed in.
	/// </summary>
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> (await ApiClient.User.GetCurrentUserAsync().DefaultAwait())?.Data;
}
