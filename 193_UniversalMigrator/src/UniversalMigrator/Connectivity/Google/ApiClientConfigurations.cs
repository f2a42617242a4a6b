/*
 * Preset configurations that differ only in how many HTTP requests may run at once: 1, 4 or 8.
 */
namespace UniversalMigrator.Connectivity.Google;

public static class ApiClientConfigurations
{
   public static ApiClientConfiguration Minimum { get; } = new ApiClientConfiguration { ConcurrentHttpRequests = 1 };
   public static ApiClientConfiguration Default { get; } = new ApiClientConfiguration { ConcurrentHttpRequests = 4 };
   public static ApiClientConfiguration Maximum { get; } = new ApiClientConfiguration { ConcurrentHttpRequests = 8 };
}

public record ApiClientConfiguration : DisplayRecord
{
   public int ConcurrentHttpRequests { get; init; }
}
