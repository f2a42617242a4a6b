/*
 * Holds default request bounds: the earliest allowed date, the first page number and the largest
 * page size.
 */
using System;
namespace UniversalMigrator.Connectivity.LeadDocket;

internal static class ApiLimits
{
    public static DateTimeOffset MinDate { get; } = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
    public static Int32 MinPage { get; } = 1;
    public static Int32 MaxPageSize { get; } = 500;
}
