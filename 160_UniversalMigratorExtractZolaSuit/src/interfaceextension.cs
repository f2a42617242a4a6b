/*
 * Registers a main-window extender named "Zola Suite" at the default location. The constructor
 * hands the caller's designer factory to the base along with these two static values, so every
 * instance shares the same name and location.
 */
using System;
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Controls;
using Framework;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.ZolaSuite;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.ZolaSuite.Wpf
{
	internal class InterfaceExtension
		: MainWindowExtender<InterfaceExtensionDesigner>
	{
		public InterfaceExtension(
				Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
				: base(ExtenderLocation, ExtenderNames, Constructor)
		{
		}

		public static ImmutableArray<string> ExtenderNames { get; } =
			ImmutableArray.Create("Zola Suite");
		public static MainWindowExtenderLocation ExtenderLocation { get; } =
			MainWindowExtenderLocation.Default;
	}
}
