/*
 * Turns each configured access token into a Zoho API client. The token strings are the contexts,
 * read from the access-token authorization and passed through WithGracefulCancellation, and each
 * one is authenticated against the configured shard by the agent logger.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Common.Zoho.Agents;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens                 Authorization_AccessTokens { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// Each token string becomes one context, so several tokens yield several clients.
	/// </summary>
	protected override IAsyncEnumerable<string>	GetContextsAsync(CancellationToken Token) => Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token) => await AgentLogger.AccessTokenAuthenticationAsync(Authorization_Shard.Value, Context, Token).DefaultAwait();
}
