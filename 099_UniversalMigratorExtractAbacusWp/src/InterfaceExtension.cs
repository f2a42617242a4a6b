using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Abacus.Wpf;

/// <summary>
/// Puts the Abacus launcher on the main window's source tab; the container supplies the factory,
/// which sets the designer's required members.
/// </summary>
internal class InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
	: MainWindowExtender<InterfaceExtensionDesigner>(ExtenderLocation, ExtenderNames, Constructor)
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["Abacus"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.ExtensionTab_Source;
}
