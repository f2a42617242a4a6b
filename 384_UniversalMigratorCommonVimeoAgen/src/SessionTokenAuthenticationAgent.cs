/*
 * Builds one context per configured session token. GetClientAsync passes each token, with the
 * shard, to the session-token helper to get a Vimeo ApiClient.
 */
using System.Net.Http;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Vimeo.Agents;

public class SessionTokenAuthenticationAgent :
	AuthenticationAgentBase<
		string,
		UniversalMigrator.Connectivity.Vimeo.ApiClient,
		Include_All,
		NoAgentArgs>
{
	public required Authorization_SessionTokens Authorization_SessionTokens
	{
		protected get;
		init;
	}

	public required Authorization_Shard<global::UniversalMigrator.Connectivity.Vimeo.Shard> Authorization_Shard
	{
		protected get;
		init;
	}

	/// <summary>
	/// Tokens come from TryGetValues. The sequence is tied to the cancellation token before it
	/// becomes asynchronous.
	/// </summary>
	protected override IAsyncEnumerable<string> GetContextsAsync (CancellationToken Token)
	=>
	Authorization_SessionTokens
	.TryGetValues ()
	.WithGracefulCancellation (Token)
	.ToAsyncEnumerable ();

	protected override async Task<UniversalMigrator.Connectivity.Vimeo.ApiClient> GetClientAsync (
		string Context,
		CancellationToken Token)
	=>
	await
	AuthenticationAgentHelpers
	.SessionTokenAuthenticationAsync (
		AgentLogger,
		Authorization_Shard.Value,
		Context,
		Token)
	.DefaultAwait ();
}
