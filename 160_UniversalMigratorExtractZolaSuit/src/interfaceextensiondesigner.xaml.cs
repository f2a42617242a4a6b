/*
 * Designer control whose launch click opens a new main-window tab. The header, migration host and
 * resource-links panel are created by the required init-only factories, which, with the context,
 * must all be set when the control is constructed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Framework;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.ZolaSuite;
using UniversalMigrator.Extract.CenterBase.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.ZolaSuite.Wpf
{
	[DesignTimeVisible(false), ToolboxItem(false)]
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

		private void LaunchApp_Click(object sender, RoutedEventArgs e)
		{
			// Marking the event handled stops it from routing further up to parent elements.
			e.Handled = true;

			Context.AddTab(CreateHeader, CreateHost,
					[CreateResource1]);
		}
	}
}
