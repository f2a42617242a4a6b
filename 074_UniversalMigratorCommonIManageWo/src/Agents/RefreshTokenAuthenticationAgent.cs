/*
 * Lists the configured refresh tokens as contexts and turns each one into an API client by a
 * refresh-token sign-in against the configured browser application and shard. All three settings
 * are required at creation and can be read only by this class and its subclasses.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Agents;

/// <summary>
/// Yields one client per configured refresh token, all on the same shard and application.
/// </summary>
public class RefreshTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_RefreshTokens Authorization_RefreshTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
    public required Authorization_Browser_Application<ApiClientApplication> Authorization_Browser_Application { protected get; init; }

    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
    {
        // The application and shard are read on every call, so every token signs in against the
        // same pair. The agent logger is passed on to the helper with them.
        return AuthenticationAgentHelpers.RefreshTokenAuthenticationAsync(AgentLogger, Authorization_Browser_Application.Value, Authorization_Shard.Value, Context, Token);
    }
}
