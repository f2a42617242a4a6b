using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;

namespace UniversalMigrator.Inject.Dordelio.Agents;

/// <summary>
/// Takes the clients that were signed in beforehand.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) => Authorization_ApiClients.TryGetValues()
		.WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}

/// <summary>
/// Makes a client of each access token on the shard, when the service accepts the token.
/// </summary>
internal class AccessTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens<ApiClientToken> Authorization_AccessTokens { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token) => Authorization_AccessTokens.TryGetValues()
		.WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token) =>
		ApiClient.FromAccessTokenAsync(Authorization_Shard.Value ?? Shards.Production, Context, Token);
}

/// <summary>
/// The signed-in clients with their users; the agents write through the default one.
/// </summary>
public record ApiClientInfoResults() : ApiClientInfoResults<UserJson, ApiClient>
{
	/// <summary>
	/// Copies every member from a general result so it can be used as this specific record type.
	/// </summary>
	public ApiClientInfoResults(ApiClientInfoResults<UserJson, ApiClient> Results)
		: this()
	{
		ApiClients = Results.ApiClients;
		ByClient = Results.ByClient;
		ByUser = Results.ByUser;
		ByClients = Results.ByClients;
		ByUsers = Results.ByUsers;
		DefaultClient = Results.DefaultClient;
		DefaultUser = Results.DefaultUser;
	}
}

/// <summary>
/// Finds the user that each client signed in as.
/// </summary>
internal class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override Task<UserJson?> GetUserAsync(ApiClient ApiClient) => ApiClient.Users.GetCurrentUserAsync()!;
}
