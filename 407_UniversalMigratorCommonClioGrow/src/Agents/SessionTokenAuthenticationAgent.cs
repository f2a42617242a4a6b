/*
 * Builds one client per configured session token. Each token string becomes a context and is
 * wrapped as the session cookie of an ApiClientToken. That token is passed with the shard to the
 * session-token helper, which returns the authenticated client.
 */
namespace UniversalMigrator.Common.ClioGrow.Agents;

public class SessionTokenAuthenticationAgent : AuthenticationAgentBase<string, UniversalMigrator.Connectivity.ClioGrow.ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_SessionTokens Authorization_SessionTokens { protected get; init; }
	public required Authorization_Shard<UniversalMigrator.Connectivity.ClioGrow.Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
		=> Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<UniversalMigrator.Connectivity.ClioGrow.ApiClient> GetClientAsync(string Context, CancellationToken Token)
	{
		// Only the session cookie is set; the other token members keep their defaults.
		UniversalMigrator.Connectivity.ClioGrow.ApiClientToken ApiClientToken = new()
		{
			SessionCookie = Context
		};

		// The same shard setting is read for every token, so all resulting clients target one
		// shard.
		return await AuthenticationAgentHelpers.SessionTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, ApiClientToken, Token).DefaultAwait();
	}
}
