/*
 * Code-behind for the designer control. Its launch button opens a new tab through the shared
 * extender context, using factories that must be set at initialization.
 */
#nullable enable
using System.ComponentModel;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.DropBox.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionDesigner
{
    public InterfaceExtensionDesigner()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Factory for the header of the opened tab.
    /// </summary>
    public required global::System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, InterfaceExtensionLabel> CreateHeader { get; init; }

    /// <summary>
    /// Factory for the host content of the opened tab.
    /// </summary>
    public required global::System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, MigrationEngineHost> CreateHost { get; init; }

    public required global::System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, ResourceLinks> CreateResource1 { get; init; }

    public required UniversalMigrator.Wpf.MainWindowExtenderContext Context { get; init; }

    private void LaunchApp_Click(object sender, global::System.Windows.RoutedEventArgs e)
    {
        // Marks the click handled so the routed event stops bubbling to parent elements.
        e.Handled = true;
        // Passes the header and host factories, plus a one-element collection holding the resource
        // factory, to the context.
        this.Context.AddTab(this.CreateHeader, this.CreateHost, [this.CreateResource1]);
    }
}
