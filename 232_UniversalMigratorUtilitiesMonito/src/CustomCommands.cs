/*
 * Holds one shared WPF routed command instance for command bindings to reference.
 */
using System.Windows.Input;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

public static class CustomCommands
{
    /// <summary>
    /// Getter-only with initializer, so every caller gets the same instance.
    /// </summary>
    public static RoutedCommand CopyItemText { get; } = new RoutedCommand();
}
