using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;

namespace UniversalMigrator.Common.Obvano.Agents;

/// <summary>
/// Builds a client for each saved session token on the configured site; a token the site refuses
/// gives no client.
/// </summary>
public class SessionTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token) =>
		Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(ApiClientToken Context, CancellationToken Token) =>
		Authorization_Shard.Value is { } Shard ? await ApiClient.FromApiClientTokenAsync(Shard, Context, Token).DefaultAwait() : null;
}
