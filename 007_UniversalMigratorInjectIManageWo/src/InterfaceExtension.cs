using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.IManageWork.Wpf;

/// <summary>
/// Places the launch button of this injector among the main window's injectors.
/// </summary>
internal class InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
	: MainWindowExtender<InterfaceExtensionDesigner>(ExtenderLocation, ExtenderNames, Constructor)
{
	public static ImmutableArray<string> ExtenderNames { get; } = ["iManage Work"];

	public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Inject;
}
