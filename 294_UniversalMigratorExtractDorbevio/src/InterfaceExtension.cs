using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Dorbevio.Wpf;

/// <summary>
/// Puts the Dorbevio launcher on the main window's source tab; the container supplies the factory,
/// which sets the designer's required members.
/// </summary>
internal class InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
	: MainWindowExtender<InterfaceExtensionDesigner>(ExtenderLocation, ExtenderNames, Constructor)
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["Dorbevio"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.ExtensionTab_Source;
}
