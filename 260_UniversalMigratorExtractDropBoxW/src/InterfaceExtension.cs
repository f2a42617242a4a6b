/*
 * Registers the Drop Box designer as a main window extender. The location on the source extension
 * tab and the single-entry name list are static values passed to the base constructor, together
 * with the designer factory the caller supplies.
 */
#nullable enable
using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.DropBox.Wpf;

internal class InterfaceExtension(Func<UniversalMigrator.Wpf.MainWindowExtenderContext, UniversalMigrator.Extract.DropBox.Wpf.InterfaceExtensionDesigner> Constructor)
    : MainWindowExtender<InterfaceExtensionDesigner>(ExtenderLocation, ExtenderNames, Constructor)
{
    /// <summary>
    /// Holds a single display name.
    /// </summary>
    public static ImmutableArray<string> ExtenderNames { get; } = ["Drop Box"];

    public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.ExtensionTab_Source;
}
