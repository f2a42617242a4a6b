/*
 * Turns configured access tokens into API clients. GetContextsAsync yields each stored token as a
 * context, and GetClientAsync builds a client from that token for the one configured shard. Both
 * properties are required at construction and are read only by these two overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Dynamics.Agents;

using Connectivity.Dynamics;
using Connectivity.DynamicsBase;
using UniversalMigrator.Agents;

public class AccessTokenAuthenticationAgent
    : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{

    public required Authorization_AccessTokens<ApiClientToken> Authorization_AccessTokens { protected get; init; }

    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token) =>

        this.Authorization_AccessTokens
        .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();

    protected override async Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token)
    {

        // Every token is paired with the same shard; the null-forgiving operator assumes a shard
        // value has been configured.
        return await ApiClient.FromAccessTokenAsync(this.Authorization_Shard.Value!, Context, Token);

    }

}
