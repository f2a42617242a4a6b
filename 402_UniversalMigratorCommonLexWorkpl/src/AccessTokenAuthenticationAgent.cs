/*
 * Supplies the authentication base with one context for each configured access token. Each token
 * is turned into an ApiClient on the configured shard through the shared helper.
 */
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.LexWorkplace.Agents;

public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<String, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens
	{
		protected get;
		init;
	}

	public required Authorization_Shard<Shard> Authorization_Shard
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<String> GetContextsAsync(CancellationToken Token) =>
		Authorization_AccessTokens.TryGetValues().AsEnumerable().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override Task<ApiClient> GetClientAsync(String Context, CancellationToken Token) =>
		AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(base.AgentLogger, Authorization_Shard.Value, Context, Token);
}
