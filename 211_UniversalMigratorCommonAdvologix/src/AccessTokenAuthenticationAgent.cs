/*
 * Turns each configured access token into an Advologix API client. GetContextsAsync streams the
 * tokens from Authorization_AccessTokens. GetClientAsync hands one token, together with the
 * configured shard and scope, to the shared access-token helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Linq.Expressions;
using UniversalMigrator;
using UniversalMigrator.Agents;
using Framework;

namespace UniversalMigrator.Common.Advologix.Agents;

public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<
	Connectivity.SalesForceBase.ApiClientBaseToken,
	Connectivity.Advologix.ApiClient,
	Include_All,
	NoAgentArgs>
{
	#region Public Properties

	/// <summary>
	/// Source of the tokens; each token becomes one context.
	/// </summary>
	public required Authorization_AccessTokens<Connectivity.SalesForceBase.ApiClientBaseToken> Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Connectivity.SalesForceBase.Shard> Authorization_Shard { protected get; init; }
	public required Authorization_Scope<Connectivity.SalesForceBase.ApiClientBaseUris> Authorization_Scope { protected get; init; }

	#endregion

	protected override IAsyncEnumerable<Connectivity.SalesForceBase.ApiClientBaseToken> GetContextsAsync(CancellationToken Token)
	{
		return
			Authorization_AccessTokens.
			TryGetValues().
			WithGracefulCancellation(Token).
			ToAsyncEnumerable();
	}

	protected override async Task<Connectivity.Advologix.ApiClient> GetClientAsync(Connectivity.SalesForceBase.ApiClientBaseToken Context, CancellationToken Token)
	{
		// Shard and scope are read again for each token, so every token is authenticated against
		// the same shard and scope settings.
		return await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(
			AgentLogger,
			Authorization_Shard.TryGetValue(),
			Authorization_Scope.TryGetValue(),
			Context,
			Token).DefaultAwait();
	}
}
