/*
 * Signs in to a shard with stored access tokens. Each configured token becomes one context, and
 * the shared helper turns each context into an API client built from that token and the shard
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Agents;

public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens<ApiClientToken> Authorization_Users { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// Applies the token's cancellation to the synchronous token list before it becomes an async
	/// stream.
	/// </summary>
	protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token)
		=> Authorization_Users.TryGetValues()
		.WithGracefulCancellation(Token)
		.ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
}
