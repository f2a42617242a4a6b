/*
 * Registers the restore progress designer as a main window extender at a custom location, under
 * the fixed name list declared below.
 */
namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;
using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
    public static ImmutableArray<string> ExtenderNames { get; } = ["Restore Progress"];

    public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Custom;

    public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor) : base(ExtenderLocation, ExtenderNames, Constructor)
    {
    }
}
