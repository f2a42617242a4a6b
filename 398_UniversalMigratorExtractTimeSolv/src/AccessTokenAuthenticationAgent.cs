/*
 * Builds API clients from configured access tokens. Each token string from TryGetValues becomes
 * one context, and the sequence is tied to the cancellation token. GetClientAsync then trades each
 * context for a client through the shared access-token helper, using the configured shard.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class AccessTokenAuthenticationAgent
	: AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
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

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
		=> Authorization_AccessTokens
			.TryGetValues()
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();

	/// <summary>
	/// The agent's logger, the shard value and the token string go to the helper, and the awaited
	/// result becomes this context's client.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync
		(
			string Context,
			CancellationToken Token
		) => await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync
		(
			AgentLogger,
			Authorization_Shard.Value,
			Context,
			Token
		);
}
