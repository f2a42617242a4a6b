// Not in the repository: the launch tile of the IxroNo import into Clio, after 265's.
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Clio.Wpf;

/// <summary>
/// Places the launch button of this import among the main window's injectors.
/// </summary>
internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["IxroNo", "Clio"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Inject;

	public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
		: base(ExtenderLocation, ExtenderNames, Constructor)
	{
	}
}
