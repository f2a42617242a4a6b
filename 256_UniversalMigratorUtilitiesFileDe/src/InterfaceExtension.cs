// Not in the repository: the launcher of the file detector, which its plug-in registers, written
// like the other utilities' launchers (320).
using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.FileDetector.Wpf;

/// <summary>
/// Places the launch button of the file detector among the main window's analysis tools.
/// </summary>
internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["File Detector"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Analysis;

	public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
		: base(ExtenderLocation, ExtenderNames, Constructor)
	{
	}
}
