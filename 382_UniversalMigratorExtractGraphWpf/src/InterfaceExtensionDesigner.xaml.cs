/*
 * Holds the launch button for this extension. A click asks the main window context to add a tab,
 * using the header, host and resource factories set when the designer is initialized.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf;

/// <summary>
/// Interaction logic for InterfaceExtensionDesigner.xaml
/// </summary>
[System.ComponentModel.DesignTimeVisible(false)]
[System.ComponentModel.ToolboxItem(false)]
public partial class InterfaceExtensionDesigner : UserControl
{
	public InterfaceExtensionDesigner()
	{
		InitializeComponent();
	}

	public required Func<MainWindowExtenderContext, InterfaceExtensionLabel> CreateHeader { get; init; }
	public required Func<MainWindowExtenderContext, MigrationEngineHost> CreateHost { get; init; }
	public required Func<MainWindowExtenderContext, ResourceLinks> CreateResource1 { get; init; }

	public required MainWindowExtenderContext Context { get; init; }

	private void LaunchApp_Click(object sender, System.Windows.RoutedEventArgs e)
	{
		// Marks the click as handled so it does not bubble up to parent elements.
		e.Handled = true;

		// Passes the factories themselves rather than their results, with the single resource
		// factory wrapped in a collection.
		Context.AddTab(CreateHeader, CreateHost, [CreateResource1]);
	}
}
