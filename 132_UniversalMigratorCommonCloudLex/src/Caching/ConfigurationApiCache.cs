using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

/// <summary>
/// Cached single configuration entry point.
/// </summary>
/// <example>
/// <code>
/// using var apiClient = new ApiClient(new(Host: "tenant.example"));
/// ConfigurationApiCache cache = new() { ApiClient = apiClient };
///
/// ConfigurationJson configuration = await cache.GetAsync();
/// Console.WriteLine(configuration.CompanyName);
/// </code>
/// </example>
public class ConfigurationApiCache : AsyncValue<ConfigurationJson>.FirstOrDefault<ConfigurationApiQuery>
{
}
