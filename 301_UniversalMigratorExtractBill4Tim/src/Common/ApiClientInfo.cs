using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Bill4Time;

namespace UniversalMigrator.Common.Bill4Time;

/// <summary>
/// The signed-in clients and their users, the first one the default.
/// </summary>
public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>;

/// <summary>
/// Looks up the user behind each signed-in client and hands the clients on, in the order of their
/// users' ids; two clients of one user are refused.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient) => await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();

	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		if (ValidApiClients.ByClient.Values.Distinct().Count() != ValidApiClients.ByClient.Count)
			AgentLogger.AuthenticationError_DuplicateAuthentication();
		else
			yield return ValidApiClients;
	}

	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser) =>
		[.. ByUser.OrderBy(x => x.Key.Id).Select(x => x.Value)];

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
			AgentLogger.Authenticated(x => x.WithEmail(User.Email).WithName(User.Fname, User.Lname).WithAccessToken(ApiClient.AccessToken));
	}
}
