/*
 * GetContextsAsync yields the configured refresh tokens as an async stream of contexts, and
 * GetClientAsync turns one token, together with the configured shard, into a read-only client.
 */
namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// Signs in once per configured refresh token, each token yielding its own read-only client.
/// </summary>
internal class RefreshTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	/// <summary>
	/// Required and init-only, so it must be set when the agent is created and cannot change
	/// afterwards; only this class and its subclasses can read it.
	/// </summary>
	public required Authorization_RefreshTokens Authorization_RefreshTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) =>
		Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token) =>
		await AuthenticationAgentHelpers.ReadOnlyRefreshTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
}
