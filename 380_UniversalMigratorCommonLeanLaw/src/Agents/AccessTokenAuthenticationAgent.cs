/*
 * Authenticates against a shard with each configured access token. The base class takes the tokens
 * as contexts, and GetClientAsync turns each one into an ApiClient through a session-token call.
 */
using System;
using System.Linq;
using UniversalMigrator.Agents;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeanLaw;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Common.LeanLaw.Agents;

public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// Each token string that TryGetValues yields becomes one context, and WithGracefulCancellation
	/// ties the enumeration to Token.
	/// </summary>
	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
		=> this.Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token)
		.ToAsyncEnumerable();

	/// <summary>
	/// The shard is read on every call, so every token opens its session against that same shard.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
		=> await ApiClient.FromSessionTokenAsync(this.Authorization_Shard.Value, Context, Token).DefaultAwait();
}
