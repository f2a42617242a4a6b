/*
 * Holds four routed commands for the add-by-id actions, each created once and shared through
 * static properties.
 */
using System.Windows.Input;

namespace UniversalMigrator.Extract.Graph.Wpf
{
    public static class GraphCommands
    {
        public static RoutedCommand AddSiteById { get; } = new();
        public static RoutedCommand AddDriveById { get; } = new();
        public static RoutedCommand AddUserById { get; } = new();
        public static RoutedCommand AddGroupById { get; } = new();
    }
}
