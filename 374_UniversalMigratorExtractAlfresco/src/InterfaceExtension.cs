/*
 * Registers the Alfresco launcher on the main window. It passes a fixed tab location, its name and
 * a factory for the launcher control to the extender base.
 */
using System.Collections.Immutable;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Alfresco.Wpf
{
    /// <summary>
    /// Puts the extractor's launcher on the main window's tabs.
    /// </summary>
    internal class InterfaceExtension : MainWindowExtender<InterfaceExtensionDesigner>
    {
        public static ImmutableArray<string> ExtenderNames { get; } = ["Alfresco"];

        public static MainWindowExtenderLocation ExtenderLocation { get; } = MainWindowExtenderLocation.Tabs;

        /// <summary>
        /// The location and names are static, so they can be read without an instance. The
        /// constructor only passes them on, with the factory it is given.
        /// </summary>
        public InterfaceExtension(System.Func<MainWindowExtenderContext, InterfaceExtensionDesigner> Constructor) : base(ExtenderLocation, ExtenderNames, Constructor)
        {
        }
    }
}
