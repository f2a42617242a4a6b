/*
 * Turns stored access tokens into API clients: GetContextsAsync lists each configured token as a
 * context, and GetClientAsync tests one token against the configured shard through the shared
 * helper. A null client means the shard was unset, the token was blank, or the current-user check
 * failed or threw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;
using System.Threading;

namespace UniversalMigrator.Common.Box.Agents {
	public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs> {
		public required Authorization_AccessTokens Authorization_AccessTokens { init; protected get; }
		public required Authorization_Shard<Shard> Authorization_Shard { init; protected get; }

		protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) {
			return this.Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
		}

		protected async override Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token) {
			return await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(this.AgentLogger, this.Authorization_Shard.Value, Context, Token);
		}

	}

}
