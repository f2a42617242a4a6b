using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Represents an authentication agent that retrieves FenviRex authentication information based on an OAuth 2.0 refresh token.
/// </summary>
internal class RefreshTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	/// <summary>
	/// The refresh tokens authorization that authorizes this agent to fetch data from the FenviRex api with the given refresh token from the API.
	/// </summary>
	public required Authorization_RefreshTokens Authorization_RefreshTokens
	{
		protected get; init;
	}

	/// <summary>
	/// The shard authorization.
	/// </summary>
	public required Authorization_Shard<Shard> Authorization_Shard
	{
		protected get; init;
	}

	/// <summary>
	/// Returns the authorization contexts queried by this authentication agent.
	/// </summary>
	/// <param name="Token">
	/// A cancellation token.
	/// </param>
	/// <returns>
	/// An asynchronous enumerable of contexts corresponding to authorization instances.
	/// </returns>
	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
	{
		// Each refresh token becomes its own context, so each yields a separate client;
		// cancellation ends the sequence instead of throwing.
		return Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
	}

	/// <summary>
	/// Returns the authenticated API client for the given context.
	/// </summary>
	/// <param name="Context">
	/// The context for which to retrieve the authenticated API client.
	/// </param>
	/// <param name="Token">
	/// A cancellation token.
	/// </param>
	/// <returns>
	/// The authenticated API client.
	/// </returns>
	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
	{
		// Every token is exchanged against the same configured shard.
		return await AuthenticationAgentHelpers.RefreshTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
	}
}
