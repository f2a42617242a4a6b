// Not in the repository: the launch button of the file detector, written like the other
// utilities' (320).
using System;
using System.ComponentModel;
using System.Windows;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.FileDetector.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionDesigner
{
	public InterfaceExtensionDesigner()
	{
		InitializeComponent();
	}

	public required Func<MainWindowExtenderContext, InterfaceExtensionLabel> CreateHeader { get; init; }

	public required Func<MainWindowExtenderContext, MigrationEngineHost> CreateHost { get; init; }

	public required MainWindowExtenderContext Context { get; init; }

	/// <summary>
	/// Each click opens a new tab with a fresh host, built by the context.
	/// </summary>
	private void LaunchApp_Click(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		Context.AddTab(CreateHeader, CreateHost);
	}
}
