/*
 * Supplies the LinkedIn API clients already held in authorization settings as authentication
 * contexts, and each context is returned unchanged as its own client.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LinkedIn;

namespace UniversalMigrator.Common.LinkedIn.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        var items = Authorization_ApiClients.TryGetValues();
        return items.WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    /// <summary>
    /// No sign-in happens here because the context is already a ready client.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        return Context;
    }
}
