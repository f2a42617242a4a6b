namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// API client configuration
/// </summary>
public record ApiClientConfiguration : DisplayRecord
{
    /// <summary>
    /// Maximum concurrent HTTP requests
    /// </summary>
    public int ConcurrentHttpRequests { get; init; }
}

/// <summary>
/// API client configurations
/// </summary>
public static class ApiClientConfigurations
{
    /// <summary>
    /// Minimum API client configuration
    /// </summary>
    public static ApiClientConfiguration Minimum { get; } = new ApiClientConfiguration { ConcurrentHttpRequests = 1 };
    /// <summary>
    /// Default API client configuration
    /// </summary>
    public static ApiClientConfiguration Default { get; } = new ApiClientConfiguration { ConcurrentHttpRequests = 4 };
    /// <summary>
    /// Maximum API client configuration
    /// </summary>
    public static ApiClientConfiguration Maximum { get; } = new ApiClientConfiguration { ConcurrentHttpRequests = 8 };
}
