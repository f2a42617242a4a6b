/*
 * Runs a browser sign-in as an authentication agent. The base asks for contexts and calls
 * GetClientAsync for each, so the single context yields one client. That client comes from the
 * shared browser helper, given the chosen application, shard, URL invoker and delay.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.IManageWork.Agents;

/// <summary>
/// Signs in once through the browser and the local sign-in host, with the configured application
/// first.
/// </summary>
public class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_Any, NoAgentArgs>
{
    public required Authorization_Browser Authorization_Browser { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
    public required Authorization_Browser_Application<ApiClientApplication> Authorization_Browser_Application { protected get; init; }

    protected override bool IsEnabled()
    {
        // Both switches must be on; if either the base check or the browser option is off, the
        // agent runs nothing.
        return base.IsEnabled() && Authorization_Browser.IsEnabled();
    }

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // One placeholder context, so GetClientAsync runs once.
        return new object[] { new object() }.ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        // If the option sets no delay, the engine's default browser delay is used.
        return await AuthenticationAgentHelpers
            .BrowserAuthenticationAsync(
                AgentLogger,
                Authorization_Browser_Application.Value,
                Authorization_Shard.Value,
                Authorization_Browser.UrlInvoker,
                Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
                Token
            )
            .DefaultAwait();
    }
}
