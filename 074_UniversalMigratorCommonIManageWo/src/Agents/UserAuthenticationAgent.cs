/*
 * Lists the configured user accounts and signs each one in by user name and password against the
 * configured browser application and shard. The three settings are required init properties, so
 * they must be given when the agent is created.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Agents;

/// <summary>
/// Yields one client per configured user account, each signed in with its user name and password.
/// </summary>
public class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Users Authorization_Users { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
    public required Authorization_Browser_Application<ApiClientApplication> Authorization_Browser_Application { protected get; init; }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        // Only UserName and Password are taken from the account. The application, shard and logger
        // are the same for every account.
        return AuthenticationAgentHelpers.UserAuthenticationAsync(AgentLogger, Authorization_Browser_Application.Value, Authorization_Shard.Value, Context.UserName, Context.Password, Token);
    }
}
