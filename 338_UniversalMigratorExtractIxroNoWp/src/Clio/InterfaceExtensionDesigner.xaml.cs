// Not in the repository: the launch tile's button, after 265's; the IxroNo export opens its own
// window (this part's MainWindow) rather than a tab.
using System.ComponentModel;
using System.Windows;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;
using IMigrationWindowExtender = UniversalMigrator.Extract.IxroNo.Wpf.IMigrationWindowExtender;

namespace UniversalMigrator.Extract.IxroNo.Clio.Wpf;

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
	/// Every export window extender of the container; the window gets this module's own only.
	/// </summary>
	public required IEnumerable<IMigrationWindowExtender> Extenders { get; init; }

	public required LogProvider LogProvider { get; init; }

	public required LicenseEngine LicenseEngine { get; init; }

	/// <summary>
	/// Each click opens a new export window with this module's extenders.
	/// </summary>
	private void LaunchApp_Click(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		var Own = Extenders.Where(x => Plugin.ExtenderTypes.Contains(x.GetType())).ToList();
		var Window = new UniversalMigrator.Extract.IxroNo.Wpf.MainWindow(null, Own, LogProvider, LicenseEngine);
		Window.Show();
	}
}
