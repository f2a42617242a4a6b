/*
 * Caches one object fetched through the default API client; subclasses supply the fetch in
 * InitializeDataItemAsync, and Data keeps its result.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal abstract class ApiClientCache<T> : ApiClientCache
where T : class
{
    public T? Data { get; private set; }
    protected sealed override async Task InitializeAsync()
    {
        // When there is no default client, nothing is fetched and Data stays null.
        if (ApiClients.DefaultClient is { } ApiClient)
            await InitializeAsync(ApiClient);
    }
    protected virtual async Task InitializeAsync(IApiClient ApiClient)
        => await InitializeDataAsync(ApiClient);
    protected async Task InitializeDataAsync(IApiClient ApiClient)
        => Data = await InitializeDataItemAsync(ApiClient);
    protected abstract Task<T?> InitializeDataItemAsync(IApiClient ApiClient);
}
