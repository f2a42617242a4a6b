/*
 * Supplies API clients built from configured access tokens: GetContextsAsync streams the token
 * strings as contexts with cancellation applied, and GetClientAsync turns one token plus the
 * configured shard into an ApiClient.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal class AccessTokenAuthenticationAgent
	: AuthenticationAgentBase<
		string,
		ApiClient,
		Include_All,
		AgentBaseArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens
	{
		protected get;
		init;
	}

	public required Authorization_Shard<Shard> Authorization_Shard
	{
		protected get;
		init;
	}

	#region Overrides of AuthenticationAgentBase<string, ApiClient, Include_All, AgentBaseArgs>

	/// <inheritdoc />
	protected override IAsyncEnumerable<string> GetContextsAsync(
		CancellationToken Token)
	{
		return Authorization_AccessTokens
			.TryGetValues()
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();
	}

	/// <inheritdoc />
	protected override async Task<ApiClient?> GetClientAsync(
		string? Context,
		CancellationToken Token)
	{
		// Stays null, with no client call made, when no shard is set or the token is blank, so
		// callers must handle a null client.
		ApiClient? result = null;
		Shard? shard = Authorization_Shard.Value;
		if (shard is not null &&
			Context.IsNotBlank())
		{
			AuthResponseJson item = AuthResponseJsons.FromAccessToken(
				AccessToken: Context,
				Now: DateTimeOffset.MaxValue);

			result = await ApiClient.FromTokenAsync(
					Shard: shard,
					AuthToken: item,
					Token: Token)
				.DefaultAwait();
		}

		return result;
	}

	#endregion
}
