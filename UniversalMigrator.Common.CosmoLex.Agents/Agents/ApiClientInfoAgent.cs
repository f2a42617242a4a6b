/*
 * Gives the generic client-info agent its CosmoLex step: for each signed-in client, ask the
 * service who the current user is.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Common.CosmoLex.Agents;

/// <summary>
/// Reads the user behind each signed-in client.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	/// <summary>
	/// Asks the service for the user behind the client's own sign-in; no user list is searched or
	/// matched here.
	/// </summary>
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();
}
