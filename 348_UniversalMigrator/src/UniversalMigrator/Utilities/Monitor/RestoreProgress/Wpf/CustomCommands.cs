/*
 * Declares two shared routed commands that views can bind to for copying an item's text and for
 * viewing an item's log.
 */
using System.Windows.Input;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

public static class CustomCommands
{
    public static RoutedCommand
        CopyItemText { get; } = new RoutedCommand();

    public static RoutedCommand
        ViewItemLog { get; } = new RoutedCommand();
}
