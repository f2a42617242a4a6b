/*
 * Signs in each configured user account against the configured shard, producing an API client per
 * account. Contexts are the accounts from Authorization_Users, and each account's user name and
 * password go to the shared authentication helper.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Users Authorization_Users { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        // The helper's task is returned without awaiting it here, so any sign-in failure surfaces
        // wherever the task is awaited.
        return AuthenticationAgentHelpers.UserAuthenticationAsync(Context.UserName, Context.Password, Authorization_Shard.Value, Token);
    }
}
