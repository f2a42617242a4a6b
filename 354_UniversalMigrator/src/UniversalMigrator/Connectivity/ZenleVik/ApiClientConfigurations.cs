namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Provides a method for obtaining an ApiClientConfiguration with common values.
/// </summary>
public static class ApiClientConfigurations
{
    /// <summary>
    /// A ApiClientConfiguration with minimum settings.
    /// </summary>
    public static ApiClientConfiguration Minimum { get; }

    /// <summary>
    /// A ApiClientConfiguration with default settings.
    /// </summary>
    public static ApiClientConfiguration Default { get; }

    /// <summary>
    /// A ApiClientConfiguration with maximum settings.
    /// </summary>
    public static ApiClientConfiguration Maximum { get; }

    /// <summary>
    /// Runs once before first access, so each preset is a single shared instance; callers wanting
    /// other values should copy one with a with expression rather than build from scratch.
    /// </summary>
    static ApiClientConfigurations()
    {
        // One request at a time keeps calls strictly sequential; Default allows four and Maximum
        // eight in flight.
        Minimum = new ApiClientConfiguration()
        {
            ConcurrentHttpRequests = 1,
        };

        Default = new ApiClientConfiguration()
        {
            ConcurrentHttpRequests = 4,
        };

        Maximum = new ApiClientConfiguration()
        {
            ConcurrentHttpRequests = 8,
        };
    }
}

/// <summary>
/// Settings used to initialize an <see cref="ApiClient"/>.
/// </summary>
public record ApiClientConfiguration
    : DisplayRecord
{
    /// <summary>
    /// Gets or sets the number of HTTP requests that can be issued concurrently to the API.
    /// </summary>
    public int ConcurrentHttpRequests { get; init; }
}
