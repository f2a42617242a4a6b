/*
 * Exposes read-only names for the Contact and Matter custom report types.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class CustomReportTypes
{
    public static string Contact { get; } = "";
    public static string Matter { get; } = "";
}
