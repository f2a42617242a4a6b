/*
 * Signs in each configured user account against the configured shard, with one context per
 * account, and returns the resulting API client.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase.Agents;

public class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    public required Authorization_Users Authorization_Users { protected get; init; }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        // UserName is asserted non-null while Password is passed as given. Every account uses the
        // same shard value.
        return AuthenticationAgentHelpers.UserAuthenticationAsync(Context.UserName!, Context.Password, Authorization_Shard.Value, Token);
    }
}
