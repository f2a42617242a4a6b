/*
 * Authenticates against Vimeo with configured access tokens. Each token string is offered as a
 * context and turned into an ApiClient for the configured shard. The shard decides which
 * application registration the client is built for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using Framework;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Vimeo;

namespace UniversalMigrator.Common.Vimeo.Agents
{
	public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }

		public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

		protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
			=> Authorization_AccessTokens
					.TryGetValues()
					.WithGracefulCancellation(Token)
					.ToAsyncEnumerable();

		protected override async Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
		{
			// The application is resolved for this shard, so the token is always bound to that
			// shard's registration.
			var App = GlobalApplications.UniversalMigrator.ForShard(Authorization_Shard.Value);

			// Gives null instead of throwing when the token is rejected, because the helper logs
			// and swallows every failure.
			return await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, App, Authorization_Shard.Value, Context, Token);
		}
	}
}
