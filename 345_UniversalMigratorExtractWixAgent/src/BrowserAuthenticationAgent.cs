/*
 * Signs in to the Wix API through a browser-based flow and returns the resulting API client.
 * GetContextsAsync offers a single placeholder context, and GetClientAsync uses the configured
 * shard and browser settings to authenticate for it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Wix;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using Framework;
using System.Net.Http.Headers;
using UniversalMigrator.Common.Wix.Agents;

namespace UniversalMigrator.Extract.Wix.Agents;

internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Shard<Connectivity.Wix.Shard> Authorization_Shard { protected get; init; }
    public required Authorization_Browser Authorization_Browser { protected get; init; }

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // Authentication needs no per-context data, so one bare object is enough to give the base
        // class exactly one context to authenticate.
        return new object[] { new object() }.ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        // If the browser option leaves Delay null, the engine's default browser delay is passed
        // instead.
        return await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
    }
}
