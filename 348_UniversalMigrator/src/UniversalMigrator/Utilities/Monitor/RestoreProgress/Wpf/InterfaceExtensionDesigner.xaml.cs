/*
 * A designer-hidden control whose launch button asks the extender context to open a new tab. It
 * hands the context the header and host factories, so all three required init properties must be
 * set before the first click.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

/// <summary>
/// Interaction logic for InterfaceExtensionDesigner.xaml
/// </summary>
[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionDesigner : UserControl
{

    public required Func<MainWindowExtenderContext, InterfaceExtensionLabel> CreateHeader { get; init; }

    public required Func<MainWindowExtenderContext, MigrationEngineHost> CreateHost { get; init; }

    public required MainWindowExtenderContext Context { get; init; }

    public InterfaceExtensionDesigner()
    {
        this.InitializeComponent();
    }

    private void LaunchApp_Click(object sender, RoutedEventArgs e)
    {
        // Marking the event handled keeps it from bubbling to parent elements.
        e.Handled = true;

        // The factories are passed without being called, so the context decides when to build the
        // label and the host.
        this.Context.AddTab(this.CreateHeader, this.CreateHost);
    }

}
