/*
 * Authenticates with configured refresh tokens. Each token becomes one context, and building a
 * client takes two steps: the refresh token is first exchanged for API client tokens under this
 * application's identity, and those tokens are then combined with the configured shard.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class RefreshTokenAuthenticationAgent :
	AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Shard<Shard>           Authorization_Shard         { protected get; init; }
	public required Authorization_RefreshTokens          Authorization_RefreshTokens { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_RefreshTokens
			.TryGetValues()
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();
	}
	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
	{
		// The exchange has to finish first, because its result is the input to the client factory
		// on the next line.
		var apiClientToken = await ApiClientTokens.FromRefreshTokenAsync(Applications.UniversalMigrator, Context, Token).DefaultAwait();
		return await ApiClient.FromApiClientTokenAsync(Authorization_Shard.TryGetValue(), apiClientToken, Token).DefaultAwait();
	}
}
