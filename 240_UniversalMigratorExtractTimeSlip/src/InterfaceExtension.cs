using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.TimeSlips.Wpf;

/// <summary>
/// Puts the TimeSlips launcher on the main window's source tab; the container supplies the factory,
/// which sets the designer's required members.
/// </summary>
internal class InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
	: MainWindowExtender<InterfaceExtensionDesigner>(ExtenderLocation, ExtenderNames, Constructor)
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["TimeSlips"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.ExtensionTab_Source;
}
