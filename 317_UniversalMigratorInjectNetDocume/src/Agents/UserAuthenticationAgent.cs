using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

/// <summary>
/// User Authentication Agent
/// <para>
/// Takes a list of ND User Accounts and authenticates them via the API to get ND Tokens
/// </para>
/// <para>
/// Providers - API Clients
/// </para>
/// </summary>
internal class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Users Authorization_Users { protected get; init; }


    /// <summary>
    /// One context per configured user account, and cancellation ends the sequence without
    /// throwing.
    /// </summary>
    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
        => Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();


    /// <summary>
    /// Each account signs in with its user name and password, so every account yields a separate
    /// client.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
        => await AuthenticationAgentHelpers.UserAuthenticationAsync(Context.UserName, Context.Password, Token).ConfigureAwait(false);
}
