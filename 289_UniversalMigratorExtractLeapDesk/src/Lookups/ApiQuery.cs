/*
 * Base for lookups that stream values from the default API client, yielding an empty sequence when
 * no default client is available.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(
        IApiClient ApiClient, CT Token);

    public required ApiClientBuilder ApiClients
        { protected get; init; }

    /// <summary>
    /// The pattern match means subclasses are never called with a null client.
    /// </summary>
    protected override IAsyncEnumerable<TJson> GetValuesAsync(CT Token) 
        => ApiClients.DefaultClient is { } ApiClient ?
            GetValuesAsync(ApiClient, Token) : AsyncEnumerable.Empty<TJson>();
}
