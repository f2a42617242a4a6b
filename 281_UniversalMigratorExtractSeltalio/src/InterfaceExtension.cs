using System;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Seltalio.Wpf
{
    /// <summary>
    /// Places the launch button of this extractor on the main window's source tab.
    /// </summary>
    internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
    {
        public static ImmutableArray<string> ExtenderNames { get; } = ["Seltalio"];

        public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.ExtensionTab_Source;

        public InterfaceExtension(Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor)
            : base(ExtenderLocation, ExtenderNames, Constructor)
        {
        }
    }
}
