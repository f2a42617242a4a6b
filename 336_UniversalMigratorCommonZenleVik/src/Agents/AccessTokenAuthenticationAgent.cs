/*
 * Yields one ZenleVik API client for each configured access token. Each context from
 * GetContextsAsync is an access token, which GetClientAsync turns into a client.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
	}

	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
	{
		// The access token is used together with the configured shard to build the client.
		return await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
	}
}
