using System.Windows;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

/// <summary>
/// Defines the <see cref="InterfaceExtensionDesigner" />
/// </summary>
public partial class InterfaceExtensionDesigner
{
    /// <summary>
    /// Defines the CreateHeader
    /// </summary>
    public required System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, InterfaceExtensionLabel> CreateHeader { get; init; }

    /// <summary>
    /// Defines the CreateHost
    /// </summary>
    public required System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf.MigrationEngineHost> CreateHost { get; init; }

    /// <summary>
    /// Shared with the tab's header and host factories when the launcher opens the tab; it is
    /// init-only, so it must be set in the object initializer.
    /// </summary>
    public required UniversalMigrator.Wpf.MainWindowExtenderContext Context { get; init; }

    /// <summary>
    /// The LaunchApp_Click
    /// </summary>
    /// <param name="sender">The sender<see cref="object" /></param>
    /// <param name="e">The <see cref="RoutedEventArgs" /></param>
    private void LaunchApp_Click(object sender, RoutedEventArgs e)
    {
        // Marked handled so the click does not bubble to parent elements that might also react to
        // it.
        e.Handled = true;
        // Opens the tab with no extra controls; an empty array is passed rather than null.
        Context.AddTab(this.CreateHeader, this.CreateHost, System.Array.Empty<System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, System.Windows.Controls.Control>>());
    }
}
