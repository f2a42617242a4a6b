/*
 * Turns pre-built API clients into authentication contexts. GetClientAsync hands each context back
 * unchanged as its client, so this agent performs no login of its own.
 */
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<
    ApiClient,
    ApiClient,
    Include_All,
    NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        // The configured clients come from TryGetValues and are passed through
        // WithGracefulCancellation with Token before being exposed as an async sequence.
        return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        // The context type and the client type are the same ApiClient, so the context already is
        // the client.
        return Context;
    }
}
