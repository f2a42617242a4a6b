/*
 * Holds the category value that identifies staff users.
 */
namespace UniversalMigrator.Connectivity.CenterBase;
public static class UserJsonCategory
{
    public static string? Staff { get; } = "STAFF";
}
