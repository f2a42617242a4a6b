/*
 * Builds an API client through a browser-based sign-in. GetContextsAsync yields one placeholder
 * context, and GetClientAsync ignores it, passing the configured shard, the browser URL invoker
 * and a delay to the shared browser authentication helper.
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

public class BrowserAuthenticationAgent : AuthenticationAgentBase<object, CachedApiClient, Include_All, NoAgentArgs>
{
    /// <summary>
    /// Both settings are required at construction and readable only by this class and derived
    /// classes.
    /// </summary>
    public required Authorization_Browser  Authorization_Browser  { protected get; init; }
    public required Authorization_Shard<Shard>     Authorization_Shard    { protected get; init; }

    /// <summary>
    /// The sequence holds one new object only so there is a single context to build a client for;
    /// its content is never read.
    /// </summary>
    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
        => new object[] { new object() }.ToAsyncEnumerable();

    /// <summary>
    /// Delay falls back to MigrationEngineOptionDefaults.Authorization_Browser_Delay only when it
    /// is null, so a configured zero is passed through unchanged.
    /// </summary>
    protected override async Task<CachedApiClient> GetClientAsync(object Context, CancellationToken Token)
        => await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger,
                                                                       Authorization_Shard.Value,
                                                                       Authorization_Browser.UrlInvoker,
                                                                       Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
                                                                       Token).DefaultAwait();
}
