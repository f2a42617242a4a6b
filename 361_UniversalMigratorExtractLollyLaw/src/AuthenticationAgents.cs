using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw.Agents;
using UniversalMigrator.Connectivity.LollyLaw;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

/// <summary>
/// Each context is already a signed-in API client, so the agent hands it through unchanged.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token)
		=> Context;
}

/// <summary>
/// Signs in with each access token on the chosen shard; a token the service does not accept gives
/// no client.
/// </summary>
internal class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
		=> Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
		=> ApiClient.FromAccessTokenAsync(Authorization_Shard.Value, Context, Token);
}

/// <summary>
/// Reads the user behind each signed-in client; the queries read as the default one.
/// </summary>
internal class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
	: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
	protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
		=> await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
}
