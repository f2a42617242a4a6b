using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Undo.ZenleVik.Wpf;

/// <summary>
/// Puts the undo launcher in the main window's delete view; the container supplies the factory,
/// which sets the designer's required members.
/// </summary>
internal class InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
	: MainWindowExtender<InterfaceExtensionDesigner>(ExtenderLocation, ExtenderNames, Constructor)
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["ZenleVik"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Delete;
}
