/*
 * Builds API clients from configured session tokens. GetContextsAsync enumerates the token values,
 * and each token is handed to GetClientAsync as its context, which authenticates it against the
 * configured shard through the shared session token helper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.Playwright;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Clio.Agents;

public class SessionTokenAuthenticationAgent : AuthenticationAgentBase<string, CachedApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_SessionTokens  Authorization_SessionTokens { protected get; init; }
    /// <summary>
    /// Required at construction; one shard value is shared by every token's client.
    /// </summary>
    public required Authorization_Shard<Shard>           Authorization_Shard         { protected get; init; }

    /// <summary>
    /// WithGracefulCancellation ties the token sequence to Token before it is exposed
    /// asynchronously.
    /// </summary>
    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
        => Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Context is one raw session token string from the sequence above and is passed as-is to the
    /// helper.
    /// </summary>
    protected override async Task<CachedApiClient> GetClientAsync(string Context, CancellationToken Token)
        => await AuthenticationAgentHelpers.SessionTokenAuthenticationAsync(AgentLogger,
                                                                            Authorization_Shard.Value,
                                                                            Context,
                                                                            Token).DefaultAwait();
}
