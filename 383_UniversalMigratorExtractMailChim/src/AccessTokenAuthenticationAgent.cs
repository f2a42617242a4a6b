using UniversalMigrator.Agents;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Extract.MailChimp.Agents;

/// <summary>
/// Builds one client for each configured access token that the service accepts.
/// </summary>
internal class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
		=> Authorization_AccessTokens.TryGetValues()
		.WithGracefulCancellation(Token)
		.ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
}
