/*
 * Turns each configured access token into an authenticated SimpleLaw ApiClient. GetContextsAsync
 * supplies the token strings as contexts, and GetClientAsync exchanges each one for a client
 * through the shared helper, using the configured shard.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
	internal class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_AccessTokens ? Authorization_AccessTokens { protected get; init; }
		public required Authorization_Shard<Shard> ? Authorization_Shard { protected get; init; }

		/// <summary>
		/// Token strings come from TryGetValues, wrapped with WithGracefulCancellation bound to
		/// Token, then exposed as an async sequence.
		/// </summary>
		protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
			=> ( Authorization_AccessTokens.TryGetValues ( ).WithGracefulCancellation ( Token ) ).ToAsyncEnumerable ( );

		/// <summary>
		/// The context string is the access token itself. It goes to the helper with the shard
		/// value and the agent logger, and the helper's possibly null result is the client.
		/// </summary>
		protected override async Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
			=> await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync ( AgentLogger , Authorization_Shard.Value , Context , Token ).DefaultAwait ( );
	}
}
