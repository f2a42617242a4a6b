/*
 * Authenticates by way of a browser. The base class gets one placeholder context, and for it
 * GetClientAsync runs the browser helper with the shard, the URL invoker and a delay, returning
 * the resulting API client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Keap.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Keap.Agents;

internal class BrowserAuthenticationAgent : AuthenticationAgentBase<Object?, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Shard<Shard>? Authorization_Shard { protected get; init; }

    public required Authorization_Browser? Authorization_Browser { protected get; init; }

    /// <summary>
    /// A single new object is the only context, and its value is never read.
    /// </summary>
    protected override IAsyncEnumerable<Object?> GetContextsAsync(CancellationToken Token) => new[]{new Object()}.ToAsyncEnumerable();

    /// <summary>
    /// Both options are null-forgiven, so they must be set before this runs or dereferencing them
    /// fails. With no configured delay, the engine default is used.
    /// </summary>
    protected override async Task<ApiClient?> GetClientAsync(Object? Context, CancellationToken Token) => await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard!.Value, Authorization_Browser!.UrlInvoker, Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
}
