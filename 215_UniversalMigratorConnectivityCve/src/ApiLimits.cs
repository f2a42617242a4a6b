/*
 * Fixed defaults for contact requests: earliest date, first page number, largest page size.
 */
namespace UniversalMigrator.Connectivity.Cvent;

internal static class ApiLimits
{
    public static DateTimeOffset MinDate { get; } = new(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);

    public static int MinPage { get; } = 1;

    public static int MaxPageSize { get; } = 500;
}
