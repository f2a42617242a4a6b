/*
 * Authenticates service accounts using tokens read from the CSV cache file. The base class takes
 * each context from GetContextsAsync and turns it into an API client through GetClientAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph.Agents;

public class ServiceAccountCsvAuthenticationAgent : AuthenticationAgentBase<ServiceAccountApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ServiceTokenCsv Authorization_ServiceTokenCsv { protected get; init; }

    public required Authorization_ServiceTokenCsv_CachePath Authorization_ServiceTokenCsv_CachePath { protected get; init; }

    protected override IAsyncEnumerable<ServiceAccountApiClientToken> GetContextsAsync(CancellationToken Token)
    {
        // Rows are read from the cache path and converted with ToToken, which returns null for
        // incomplete rows or for an authority host that does not parse.
        return CsvAuthenticationAgentHelpers.FromCsvAsync<ServiceAccountApiClientTokenCsv, ServiceAccountApiClientToken>(X => X.ToToken(), Authorization_ServiceTokenCsv_CachePath);
    }

    protected override async Task<ApiClient> GetClientAsync(ServiceAccountApiClientToken Context, CancellationToken Token)
    {
        return await ApiClient.FromServiceAccountAsync(Context, Token).DefaultAwait();
    }
}
