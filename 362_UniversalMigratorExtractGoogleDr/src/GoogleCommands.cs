/*
 * Shared routed commands for adding a site, drive, user or group by id; a RoutedCommand does
 * nothing itself until a CommandBinding handles it.
 */
using System.Windows.Input;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf;

public static class GoogleCommands
{
    public static RoutedCommand AddSiteById { get; } = new RoutedCommand();

    public static RoutedCommand AddDriveById { get; } = new RoutedCommand();

    public static RoutedCommand AddUserById { get; } = new RoutedCommand();

    public static RoutedCommand AddGroupById { get; } = new RoutedCommand();
}
