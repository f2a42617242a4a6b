/*
 * Builds an ApiClient through a read-write browser sign-in against the configured shard. There is
 * no list of credentials, so GetContextsAsync offers a single placeholder context and
 * GetClientAsync does the sign-in.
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
	internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_Browser ? Authorization_Browser { protected get; init; }
		public required Authorization_Shard < Shard > ? Authorization_Shard { protected get; init; }

		/// <summary>
		/// A lone placeholder object; it carries no data and GetClientAsync ignores it.
		/// </summary>
		protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
			=> new [ ] { new object ( ) }.ToAsyncEnumerable ( );

		/// <summary>
		/// When Authorization_Browser.Delay is null,
		/// MigrationEngineOptionDefaults.Authorization_Browser_Delay is used. The UrlInvoker, shard
		/// value and logger go to the helper, whose result may be null.
		/// </summary>
		protected override async Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
			=> await AuthenticationAgentHelpers.ReadWriteBrowserAuthenticationAsync ( AgentLogger , Authorization_Shard.Value , Authorization_Browser.UrlInvoker , Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay , Token ).DefaultAwait ( );
	}
}
