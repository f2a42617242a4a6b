/*
 * Describes the Dynamics extractor's main-window extension: its name list and source-tab location
 * are static, set up before any instance exists, and are passed with the designer factory to the
 * base constructor.
 */
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Dynamics.Wpf;

internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["Dynamics"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.ExtensionTab_Source;

	public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
		: base(ExtenderLocation, ExtenderNames, Constructor)
	{
	}
}
