using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

/// <summary>
/// Cached query for the current CloudLex configuration.
/// </summary>
/// <example>
/// <code>
/// using var apiClient = new ApiClient(new(Host: "tenant.example"));
/// ConfigurationApiQuery query = new() { ApiClient = apiClient };
///
/// await foreach (ConfigurationJson configuration in query)
/// {
///     Console.WriteLine(configuration.CompanyName);
/// }
/// </code>
/// </example>
public class ConfigurationApiQuery : ApiQuery<ConfigurationJson>
{
    /// <inheritdoc/>
    protected override async IAsyncEnumerable<ConfigurationJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        // A null configuration ends the sequence empty instead of yielding null, so the cache sees
        // no value.
        if (await ApiClient.Configuration.GetAsync(Token).DefaultAwait() is not { } configuration)
            yield break;

        // At most one item is ever produced.
        yield return configuration;
    }
}
