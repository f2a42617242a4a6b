/*
 * Turns configured session tokens into API clients. Each token is enumerated as a context and
 * authenticated against the configured region through a shared helper, and the helper's result is
 * the client.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.AmazonS3.Agents;
using UniversalMigrator.Connectivity.AmazonS3;

namespace UniversalMigrator.Extract.AmazonS3.Agents;

internal class SessionTokenAuthenticationAgent : AuthenticationAgentBase<SessionTokenJson, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_SessionTokens<SessionTokenJson> Authorization_SessionTokens { protected get; init; }

    /// <summary>
    /// The single region endpoint used for every session token authenticated by this agent.
    /// </summary>
    public required Authorization_Shard<Amazon.RegionEndpoint> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<SessionTokenJson> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }
    protected override async Task<ApiClient> GetClientAsync(SessionTokenJson Context, CancellationToken Token)
    {
        // The agent's logger is passed along so the helper can report problems during
        // authentication.
        var Result = await AuthenticationAgentHelpers.SessionTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
        return Result;
    }
}
