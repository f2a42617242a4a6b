/*
 * Obtains one Rocket Matter API client through browser sign-in. GetContextsAsync supplies a single
 * placeholder context, and GetClientAsync passes the configured shard, the browser's URL invoker
 * and a delay to a shared authentication helper.
 */
namespace UniversalMigrator.Extract.RocketMatter.Agents
{
	using System.Threading;
	using System.Threading.Tasks;

	using UniversalMigrator.Agents;
	using UniversalMigrator.Common.RocketMatter.Agents;
	using UniversalMigrator.Connectivity.RocketMatter;
	using UniversalMigrator.Engine;

	/// <summary>
	/// Agent to authenticate Rocket Matter Api.
	/// </summary>
	internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
	{
		/// <summary>
		/// <see cref="Authorization_Shard"/>
		/// </summary>
		public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

		/// <summary>
		/// <see cref="Authorization_Browser"/>
		/// </summary>
		public required Authorization_Browser Authorization_Browser { protected get; init; }

		/// <inheritdoc />
		protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
		{
			// A single dummy context means authentication runs exactly once.
			return new[] { new object(), }.ToAsyncEnumerable();
		}

		/// <inheritdoc />
		protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
		{
			// The engine's default delay is used when none is configured. The token is passed on
			// so that sign-in can be cancelled.
			return await AuthenticationAgentHelpers.BrowserAuthenticationAsync(this.AgentLogger, this.Authorization_Shard.Value, this.Authorization_Browser.UrlInvoker, this.Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
		}
	}
}
