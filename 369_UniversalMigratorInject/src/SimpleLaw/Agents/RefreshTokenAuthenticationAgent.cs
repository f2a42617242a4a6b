/*
 * Turns each configured refresh token into an ApiClient for the configured shard. It follows the
 * access-token agent's shape but calls the read-write refresh-token helper.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
	internal class RefreshTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_RefreshTokens ? Authorization_RefreshTokens { protected get; init; }
		public required Authorization_Shard<Shard> ? Authorization_Shard { protected get; init; }

		/// <summary>
		/// Refresh token strings come from TryGetValues, wrapped with WithGracefulCancellation
		/// bound to Token.
		/// </summary>
		protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
			=> ( Authorization_RefreshTokens.TryGetValues ( ).WithGracefulCancellation ( Token ) ).ToAsyncEnumerable ( );

		/// <summary>
		/// The context is the refresh token. The helper receives it with the shard value and
		/// logger, and its possibly null ApiClient is returned.
		/// </summary>
		protected override async Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
			=> await AuthenticationAgentHelpers.ReadWriteRefreshTokenAuthenticationAsync ( AgentLogger , Authorization_Shard.Value , Context , Token ).DefaultAwait ( );
	}
}
