using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.DataValidation.Wpf;

/// <summary>
/// Places the launch button of the data validation among the main window's analysis tools.
/// </summary>
internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["Data Validation"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Analysis;

	public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
		: base(ExtenderLocation, ExtenderNames, Constructor)
	{
	}
}
