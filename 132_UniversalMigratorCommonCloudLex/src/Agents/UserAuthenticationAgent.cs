/*
 * Signs in each configured user account against the configured shard and yields one API client per
 * account. Each account's user name and password go through the shared user-authentication helper,
 * which calls the API client's user sign-in factory.
 */
namespace UniversalMigrator.Common.CloudLex.Agents;

using UniversalMigrator.Agents;
using Connectivity.CloudLex;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

public class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Users Authorization_Users { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected async override Task<ApiClient?> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        // The logger is passed, but the helper does not use it; a failed sign-in is not caught
        // here.
        return await AuthenticationAgentHelpers.UserAuthenticationAsync(
            AgentLogger, 
            Authorization_Shard.Value,
            Context.UserName,
            Context.Password,
            Token
        ).DefaultAwait();
    }
}
