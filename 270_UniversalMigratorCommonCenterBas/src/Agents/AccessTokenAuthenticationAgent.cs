/*
 * Supplies authentication from stored access tokens. Each configured token becomes one context,
 * and each context is exchanged for an API client on the configured shard.
 */
using Microsoft.Playwright;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase.Agents;

public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
    #region Imports
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
    public required Authorization_AccessTokens<ApiClientToken> Authorization_AccessTokens { protected get; init; }
    #endregion

    #region Overridden Methods

    /// <summary>
    /// Contexts come straight from the access-token import, with Token's cancellation applied to
    /// the enumeration.
    /// </summary>
    protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token) =>
        Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Every token is paired with the same shard value.
    /// </summary>
    protected override async Task<ApiClient?> GetClientAsync(ApiClientToken Context, CancellationToken Token) =>
        await ApiClient.FromAccessTokenAsync(
            Shard: Authorization_Shard.TryGetValue(),
            ApiToken: Context,
            Token);

    #endregion Overridden Methods
}
