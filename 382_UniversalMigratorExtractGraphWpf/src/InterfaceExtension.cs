/*
 * Registers the designer with the main window as an extender at the launch location, under the
 * single name "Microsoft Graph". The base extender receives the given designer factory unchanged.
 */
using System;
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf;

internal class InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
	: MainWindowExtender<InterfaceExtensionDesigner>(ExtenderLocation, ExtenderNames, Constructor)
{
	/// <summary>
	/// Wraps the one-element array as an immutable array without copying it.
	/// </summary>
	public static ImmutableArray<string> ExtenderNames { get; } = ImmutableCollectionsMarshal
		.AsImmutableArray<string>(["Microsoft Graph"]);
	public static MainWindowExtenderLocation ExtenderLocation { get; }
		= MainWindowExtenderLocation.Launch;
}
