/*
 * Turns each configured session token into an API client for the configured shard, giving one
 * client per token through the shared authentication helper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Time59;

namespace UniversalMigrator.Common.Time59.Agents;

public class SessionTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token)
	{
		// Each configured token becomes one context, and the base class passes each context to
		// GetClientAsync.
		return Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
	}

	protected override async Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token)
	{
		// Every token is authenticated against the same shard value and logged through the agent's
		// own logger.
		return await AuthenticationAgentHelpers.SessionTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token);
	}
}
