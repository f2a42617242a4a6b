/*
 * Supplies HubSpot API clients from access tokens. Each configured access token string is one
 * context, and GetContextsAsync streams them under the cancellation token. GetClientAsync turns
 * each token into an ApiClient for the configured shard.
 */
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Agents;
using UniversalMigrator.Connectivity.HubSpot;


namespace UniversalMigrator.Extract.HubSpot.Agents;


internal class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }


	protected override IAsyncEnumerable<string> GetContextsAsync(
		CancellationToken Token )
	{
		var Contexts = Authorization_AccessTokens.TryGetValues().WithGracefulCancellation( Token ).ToAsyncEnumerable();

		return Contexts;
	}

	protected override async Task<ApiClient> GetClientAsync(
		string Context,
		CancellationToken Token )
	{
		// The agent logger, the shard value and the token are passed to
		// AccessTokenAuthenticationAsync, and the resulting client is returned as it is.
		var ApiClient = await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(
			AgentLogger,
			Authorization_Shard.Value,
			Context,
			Token ).DefaultAwait();

		return ApiClient;
	}
}
