/*
 * Authenticates service accounts whose tokens come from configured values. It saves a context as a
 * CSV row under the same cache path type that ServiceAccountCsvAuthenticationAgent reads from.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph.Agents;

public class ServiceAccountTokenAuthenticationAgent : AuthenticationAgentBase<ServiceAccountApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ServiceTokens<ServiceAccountApiClientToken> Authorization_ServiceAccounts { protected get; init; }

    public required Authorization_ServiceTokenCsv_CachePath Authorization_ServiceTokenCsv_CachePath { protected get; init; }

    protected override IAsyncEnumerable<ServiceAccountApiClientToken> GetContextsAsync(CancellationToken Token)
    {
        // The configured tokens are tied to Token through WithGracefulCancellation and then
        // exposed as an async stream for the base class.
        return Authorization_ServiceAccounts.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(ServiceAccountApiClientToken Context, CancellationToken Token)
    {
        return await ApiClient.FromServiceAccountAsync(Context, Token).DefaultAwait();
    }

    protected override async Task PersistClientAsync(ServiceAccountApiClientToken Context, CancellationToken Token)
    {
        // The token is stored in its ToCsv row form, so the saved row is always marked enabled and
        // carries no notes.
        await Context.PersistAsync<ServiceAccountApiClientToken, ServiceAccountApiClientTokenCsv>(X => X.ToCsv(), Authorization_ServiceTokenCsv_CachePath).DefaultAwait();
    }
}
