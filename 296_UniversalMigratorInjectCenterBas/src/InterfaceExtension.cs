using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.CenterBase.Wpf
{
	/// <summary>
	/// Places the launch button of this injector among the main window's injectors.
	/// </summary>
	internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
	{
		public static ImmutableArray<string> ExtenderNames { get; } = ["CenterBase"];

		public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Inject;

		public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
			: base(ExtenderLocation, ExtenderNames, Constructor)
		{
		}
	}
}
