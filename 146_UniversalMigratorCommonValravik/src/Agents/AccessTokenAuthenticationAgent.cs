/*
 * Supplies one Valravik API client per stored access token: each access token becomes a context,
 * and each context is turned into a client bound to the configured shard.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Agents;

public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// Each context is a raw access-token string, and enumeration observes the cancellation token.
    /// </summary>
    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
    {
        // The same shard is used for every token.
        return await ApiClient.FromSessionTokenAsync(Authorization_Shard.Value, Context, Token).DefaultAwait();
    }
}
