/*
 * Handles the case where the scope type is the API client type. GetScopeAsync returns each
 * authenticated client unchanged, so every client serves as its own scope.
 */
namespace UniversalMigrator.Agents;

public abstract class GetValidApiClientsAgent<TUser, TApiClient, TResults, TOptions> : GetValidApiClientAgent<TUser, TApiClient, TApiClient, TResults, TOptions> where TUser : class where TApiClient : class where TResults : GetValidApiClientResults<TUser, TApiClient, TApiClient>, new() where TOptions : GetValidApiClientsAgentOptions
{
	protected GetValidApiClientsAgent(IEnumerable<AuthenticationAgentResults<TApiClient>> ApiClientResults) : base(ApiClientResults)
	{

	}

	protected override async Task<TApiClient?> GetScopeAsync(TApiClient ApiClient)
	{
		return ApiClient;
	}
}
