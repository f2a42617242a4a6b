/*
 * Authenticates against Rocket Matter with configured API clients. Each value from
 * Authorization_ApiClients becomes one context, and GetClientAsync returns that context unchanged
 * as the client.
 */
namespace UniversalMigrator.Extract.RocketMatter.Agents
{
	using System.Threading;
	using System.Threading.Tasks;

	using UniversalMigrator.Agents;
	using UniversalMigrator.Connectivity.RocketMatter;

	/// <summary>
	/// Authenticates Rocket Matter using api clients.
	/// </summary>
	internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
	{
		/// <summary>
		/// <see cref="Authorization_ApiClients"/>
		/// </summary>
		public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

		/// <inheritdoc />
		protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		{
			// When the token is cancelled, enumeration stops gracefully instead of throwing.
			return this.Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
		}

		/// <inheritdoc />
		protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
		{
			return Context;
		}
	}
}
