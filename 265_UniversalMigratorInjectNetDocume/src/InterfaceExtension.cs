using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.NetDocuments.Wpf;

/// <summary>
/// Places the launch button of this injector among the main window's injectors.
/// </summary>
internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["NetDocuments"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Inject;

	public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
		: base(ExtenderLocation, ExtenderNames, Constructor)
	{
	}
}
