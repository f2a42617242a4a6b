/*
 * Builds ApiClients from service tokens. Authorization_ServiceTokens supplies the token strings as
 * contexts, and each one given to GetClientAsync is exchanged for a client on the configured
 * shard.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HelloSign;
using UniversalMigrator.Common.HelloSign.Agents;

namespace UniversalMigrator.Extract.HelloSign.Agents;

internal class ServiceTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    required public Authorization_ServiceTokens Authorization_ServiceTokens { protected get; init; }
    required public Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// Each context is a raw service token string, enumerated with the cancellation token applied.
    /// </summary>
    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) => Authorization_ServiceTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Authentication is delegated to AuthenticationAgentHelpers, along with the agent's logger and
    /// the shard from Authorization_Shard.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
        => await AuthenticationAgentHelpers.ServiceTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
}
