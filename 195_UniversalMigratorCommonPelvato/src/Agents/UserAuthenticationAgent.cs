/*
 * Signs in with configured user accounts. Each account is one context, and its user name and
 * password are sent with the configured shard to the shared helper that returns the client.
 */
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents;

public class UserAuthenticationAgent : AuthenticationAgentBase<
    Authorization_UserAccount,
    ApiClient,
    Include_All,
    NoAgentArgs>
{
    public required Authorization_Users Authorization_Users { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    /// <summary>
    /// The method is not marked async, so the helper's task is returned directly instead of being
    /// awaited here.
    /// </summary>
    protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        return AuthenticationAgentHelpers.UserAuthenticationAsync(
            Context.UserName,
            Context.Password,
            Authorization_Shard.Value,
            Token);
    }
}
