/*
 * Registers a main-window extender in the Analysis location under a single display name. The
 * caller's designer factory is passed unchanged to the base class.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
{
    /// <summary>
    /// AsImmutableArray wraps the array without copying it. That is sound here only because no
    /// other reference to the array exists.
    /// </summary>
    public static ImmutableArray<String> ExtenderNames { get; } = ImmutableCollectionsMarshal.AsImmutableArray(new String[] { "Backup Progress" });

    public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Analysis;

    public InterfaceExtension(
        Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor
        ) : base(ExtenderLocation, ExtenderNames, Constructor)
    {
    }
}
