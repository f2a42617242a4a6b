/*
 * Signs in one API client for each configured user account, using that account's user name and
 * password. The base agent is given the accounts through GetContextsAsync and turns each one into
 * a client through GetClientAsync.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Agents;

public class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Users Authorization_Users { protected get; init; }

    protected override bool IsEnabled()
    {
        return base.IsEnabled();
    }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        // Cancelling the token ends the sequence instead of throwing.
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        // The shard is always Shards.NA, whatever the account.
        return await ApiClient.FromApplicationAsync(Shards.NA, null, Context.UserName, Context.Password, Token);
    }
}
