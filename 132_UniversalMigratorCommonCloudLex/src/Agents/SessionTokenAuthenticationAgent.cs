/*
 * Turns each configured session token into an API client for the configured shard, giving one
 * client per token. Tokens come from the authorization settings, and each is passed to the API
 * client's token-based factory.
 */
namespace UniversalMigrator.Common.CloudLex.Agents;

using UniversalMigrator.Agents;
using Connectivity.CloudLex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

public class SessionTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected async override Task<ApiClient?> GetClientAsync(ApiClientToken Context, CancellationToken Token)
    {
        // The shard is used as given, with no default fallback, and a failure from the factory is
        // not caught here.
        return await ApiClient.FromApiClientTokenAsync(
            Authorization_Shard.Value,
            Context,
            Token
        ).DefaultAwait();
    }
}
