/*
 * Holds the item id string that addresses a drive's root folder.
 */
namespace UniversalMigrator.Connectivity.Graph;

public static class DriveItems
{
    public static string RootFolderId { get; } = "root";
}
