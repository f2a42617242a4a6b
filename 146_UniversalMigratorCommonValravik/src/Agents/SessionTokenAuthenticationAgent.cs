/*
 * Turns each stored session token into an API client. GetContextsAsync streams the tokens as
 * contexts, and GetClientAsync builds one client from a single token. Every client targets the
 * same configured shard.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Agents;

/// <summary>
/// Builds one ApiClient per stored session token, all against the single configured shard.
/// </summary>
public class SessionTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
    /// <summary>
    /// Both dependencies are required and init-only, with a protected getter. They must be set when
    /// the agent is created, and only this class and its subclasses can read them.
    /// </summary>
    public required Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token)
    {
        // TryGetValues supplies the tokens synchronously. The sequence is tied to Token and then
        // exposed as an async stream.
        return Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token)
    {
        // All clients share Authorization_Shard.Value; only the token differs between them.
        return await ApiClient.FromSessionTokenAsync(Authorization_Shard.Value, Context, Token).DefaultAwait();
    }
}
