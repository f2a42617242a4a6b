// Not in the repository: the launch tile's button, after 265's; the IxroNo import opens its own
// window (025) rather than a tab.
using System.ComponentModel;
using System.Windows;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;
using IMigrationWindowExtender = UniversalMigrator.Inject.IxroNo.Wpf.IMigrationWindowExtender;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionDesigner
{
	public InterfaceExtensionDesigner()
	{
		InitializeComponent();
	}

	public required MainWindowExtenderContext Context { get; init; }

	/// <summary>
	/// Every import window extender of the container; the window gets this module's own only.
	/// </summary>
	public required IEnumerable<IMigrationWindowExtender> Extenders { get; init; }

	public required LogProvider LogProvider { get; init; }

	public required LicenseEngine LicenseEngine { get; init; }

	/// <summary>
	/// Each click opens a new import window with this module's extenders.
	/// </summary>
	private void LaunchApp_Click(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		var Own = Extenders.Where(x => Plugin.ExtenderTypes.Contains(x.GetType())).ToList();
		var Window = new UniversalMigrator.Inject.IxroNo.Wpf.MainWindow(null, Own, LogProvider, LicenseEngine);
		Window.Show();
	}
}
