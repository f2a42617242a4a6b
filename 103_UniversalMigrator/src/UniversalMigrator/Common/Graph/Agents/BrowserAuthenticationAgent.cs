using Framework;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Graph.Agents;

/// <summary>
/// Interactive browser-based authentication agent for the Graph API.
/// Uses a browser login flow to obtain an <see cref="ApiClient"/>.
/// </summary>
public class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    /// <summary>Gets the interactive browser authorization settings.</summary>
    required public Authorization_Browser Authorization_Browser { protected get; init; }

    /// <summary>Gets the Graph shard authorization wrapper.</summary>
    required public Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    #region Overrides

    /// <inheritdoc />
    /// <remarks>Emits a single placeholder context since browser authentication is interactive.</remarks>
    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // One dummy context makes the base class run exactly one interactive login.
        return new[] { new object() }.ToAsyncEnumerable();
    }

    /// <inheritdoc />
    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        // Uses the built-in application and falls back to the engine default wait when no delay is
        // configured.
        return await AuthenticationAgentHelpers.BrowserAuthenticationAsync(
            AgentLogger,
            ApiClientApplications.UniversalMigrator,
            Authorization_Shard.Value,
            Authorization_Browser.UrlInvoker,
            Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
            Token);

    }

    #endregion
}
