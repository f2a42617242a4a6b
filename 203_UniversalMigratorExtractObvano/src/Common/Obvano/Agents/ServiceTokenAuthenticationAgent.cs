using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;

namespace UniversalMigrator.Common.Obvano.Agents;

/// <summary>
/// Builds a client for each service token (the site's authentication token as text) on the
/// configured site; a token the site refuses gives no client.
/// </summary>
public class ServiceTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ServiceTokens Authorization_ServiceTokens { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) =>
		Authorization_ServiceTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token) =>
		Authorization_Shard.Value is { } Shard ? await ApiClient.FromAuthTokenAsync(Shard, Context, Token).DefaultAwait() : null;
}
