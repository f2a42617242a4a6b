/*
 * Turns each stored access token into an EBillity API client. GetContextsAsync streams the tokens
 * from Authorization_AccessTokens, wrapped with WithGracefulCancellation, and GetClientAsync
 * builds a client from one such token.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;

namespace UniversalMigrator.Extract.EBillity.Agents;


class AccessTokenAuthenticationAgent
	: AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens<ApiClientToken> Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }


	protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token)
		=> Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token)
				.ToAsyncEnumerable();

	/// <summary>
	/// Every client is built against the same Authorization_Shard.Value, and only the token differs
	/// from call to call.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token)
		=> await ApiClient.FromAccessTokenAsync(Authorization_Shard.Value, Context, Token);
}
