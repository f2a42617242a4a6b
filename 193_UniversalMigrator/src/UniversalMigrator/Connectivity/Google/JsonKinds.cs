/*
 * Provides fixed, read-only kind strings for Drive entry and user JSON objects.
 */
namespace UniversalMigrator.Connectivity.Google;

public static class JsonKinds
{
    public static string DriveEntryJson
    { get; }
    = "drive#entry";

    public static string DriveUserJson
    { get; }
    = "drive#user";
}
