/*
 * Authenticates against the API with preconfigured access tokens. Each configured token becomes
 * one context, and a client is built from a context by passing it, together with the configured
 * shard, to the bearer-token factory.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class AccessTokenAuthenticationAgent :
	AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Shard<Shard>      Authorization_Shard        { protected get; init; }
	public required Authorization_AccessTokens      Authorization_AccessTokens { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_AccessTokens
			.TryGetValues()
			.ToAsyncEnumerable();
	}
	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
	{
		return await ApiClient.FromBearerAsync(Authorization_Shard.TryGetValue(), Context, Token).DefaultAwait();
	}
}
