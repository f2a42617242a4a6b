// Not in the repository: the launch tile of the IxroNo export from Clio, after 265's.
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.IxroNo.Clio.Wpf;

/// <summary>
/// Places the launch button of this export among the main window's extractors.
/// </summary>
internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["IxroNo", "Clio"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Extract;

	public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
		: base(ExtenderLocation, ExtenderNames, Constructor)
	{
	}
}
