// Not in the repository: the launch tile of the IxroNo import into NetDocuments, after 265's.
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf;

/// <summary>
/// Places the launch button of this import among the main window's injectors.
/// </summary>
internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["IxroNo", "NetDocuments"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Inject;

	public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
		: base(ExtenderLocation, ExtenderNames, Constructor)
	{
	}
}
