/*
 * Provides three ways to produce authenticated LegalServer ApiClient instances for the
 * authentication base class. Each agent reads its contexts from configured authorization values
 * through TryGetValues, wraps them with WithGracefulCancellation, and streams them asynchronously.
 * The base class then calls GetClientAsync once per context. A context can be an access token
 * combined with the configured shard, or a user account's name and password combined with the
 * shard, or an ApiClient that already exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Connectivity.LegalServer;

namespace UniversalMigrator.Extract.LegalServer.Agents;

internal class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
        => Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Authenticates with the access token against the single configured shard value.
    /// </summary>
    protected override Task<ApiClient> GetClientAsync(string Context, CancellationToken Token) => AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(Context, Authorization_Shard.Value, Token);
}

internal class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Users Authorization_Users { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
        => Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Each user account is authenticated with its own credentials against the shared shard.
    /// </summary>
    protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
        => AuthenticationAgentHelpers.UserAuthenticationAsync(Context.UserName, Context.Password, Authorization_Shard.Value, Token);
}

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// The context is already an ApiClient, so it is returned unchanged with no network call.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}
