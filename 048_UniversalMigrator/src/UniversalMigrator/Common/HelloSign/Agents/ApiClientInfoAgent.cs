using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HelloSign;

namespace UniversalMigrator.Common.HelloSign.Agents;

/// <summary>
/// Reads the account behind each signed-in client; the queries read through the default one.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();
}

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
}
