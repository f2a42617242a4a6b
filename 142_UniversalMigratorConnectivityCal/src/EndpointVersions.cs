/*
 * Holds the header name and the version strings that endpoints send in that header to pick an API
 * version.
 */
namespace UniversalMigrator.Connectivity.Cal;

internal static class EndpointVersions
{
    public static string Header { get; } = "cal-api-version";

    public static string MyEventType { get; } = "2024-06-14";

    public static string MyBooking { get; } = "2024-08-13";

    public static string OrgBooking { get; } = "2024-08-13";
}
