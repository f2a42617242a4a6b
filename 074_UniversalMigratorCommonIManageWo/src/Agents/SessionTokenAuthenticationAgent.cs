using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Agents;

/// <summary>
/// Yields one client per configured session token (cookies or OAuth tokens), all on the same shard;
/// a token the service does not accept gives no client. No application is named, so the tokens are
/// used as they are and not refreshed.
/// </summary>
public class SessionTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token)
    {
        return await ApiClient.FromApiClientTokenAsync(Authorization_Shard.Value, Context, null!, Token).DefaultAwait();
    }
}
