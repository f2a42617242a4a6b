/*
 * Supplies API clients that are already built in the configured authorization settings, treating
 * each one as its own context and returning it unchanged as the client, so no sign-in call is made
 * here.
 */
namespace UniversalMigrator.Common.CloudLex.Agents;

using UniversalMigrator.Agents;
using Connectivity.CloudLex;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected async override Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        // The context is already a client, so it is handed back as is; the method is async but
        // awaits nothing.
        return Context;
    }
}
