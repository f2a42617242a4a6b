/*
 * Supplies the API clients the other agents use, in two ways. One passes configured clients
 * through unchanged; the other builds a client from each configured access token on the configured
 * shard and keeps it only if the current user can be read. Both expose the configured values as an
 * async sequence bound to the cancellation token.
 */
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Bill4Time;

namespace UniversalMigrator.Common.Bill4Time;

/// <summary>
/// Passes ready-made clients through unchanged.
/// </summary>
public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) =>
		Authorization_ApiClients.TryGetValues().AsEnumerable().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Task.FromResult(Context);
}

/// <summary>
/// Builds a client on the chosen shard from each access token; a token whose current user cannot
/// be read gives no client.
/// </summary>
public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) =>
		Authorization_AccessTokens.TryGetValues().AsEnumerable().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
	{
		// Each request goes through HttpClient and is retried on HTTP status errors and on
		// exceptions.
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
		var Result = ApiClient.FromAccessToken(Sender, Authorization_Shard.Value, Context);
		if (Result is not null && await Result.Users.GetCurrentUserAsync(Token).DefaultAwait() is null)
			Result = null;
		// The null-forgiving operator only silences the compiler; a token that failed the check
		// still returns null.
		return Result!;
	}
}
