/*
 * Yields one ZenleVik API client for each configured refresh token, each built against the
 * configured shard.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Common.ZenleVik.Agents;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class RefreshTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_RefreshTokens Authorization_RefreshTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
	{
		// Each refresh token is a separate context. The sequence is tied to the cancellation token
		// and then handed out as an async stream.
		return Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
	}

	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
	{
		return await AuthenticationAgentHelpers.ReadWriteRefreshTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
	}
}
