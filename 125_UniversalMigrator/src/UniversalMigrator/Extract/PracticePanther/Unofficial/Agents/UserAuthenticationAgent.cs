/*
 * Authentication agent that signs in each configured user account. Contexts come from
 * Authorization_Users, wrapped with WithGracefulCancellation on the token. For each context,
 * GetClientAsync passes the user name, password and token to
 * AuthenticationAgentHelpers.UserAuthenticationAsync, whose nullable result is the client for that
 * account.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

/// <summary>
/// Authentication agent, which signs in each configured user account and provides its API client.
/// </summary>
internal class UserAuthenticationAgent : AuthenticationAgentBase<
    Authorization_UserAccount, ApiClient,
    Include_All, NoAgentArgs>
{

    public required Authorization_Users Authorization_Users { protected get; init; }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override Task<ApiClient?> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        // Not async, so the helper's task is returned directly, and its result or exception
        // reaches the caller as-is.
        return AuthenticationAgentHelpers.UserAuthenticationAsync(Context.UserName, Context.Password, Token);
    }
}
