using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Common.Galnonix.Agents;

/// <summary>
/// Reads the user behind each signed-in client: the listed user whose e-mail is the firm's
/// correspondence e-mail.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
}
