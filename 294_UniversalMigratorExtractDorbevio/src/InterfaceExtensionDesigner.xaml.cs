/*
 * Code-behind of a launch panel hidden from design tools. Its button adds a tab to the main window
 * through the context, using the header and host factories given at creation.
 */
using System;
using System.ComponentModel;
using System.Windows;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Dorbevio.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionDesigner
{
	public InterfaceExtensionDesigner() => InitializeComponent();

	public required Func<MainWindowExtenderContext, InterfaceExtensionLabel> CreateHeader { get; init; }

	public required Func<MainWindowExtenderContext, MigrationEngineHost> CreateHost { get; init; }

	public required MainWindowExtenderContext Context { get; init; }

	/// <summary>
	/// Opens the extractor in a new tab with a fresh host.
	/// </summary>
	private void LaunchApp_Click(object sender, RoutedEventArgs e)
	{
		// Stops the click from bubbling to parent handlers.
		e.Handled = true;
		Context.AddTab(CreateHeader, CreateHost);
	}
}
