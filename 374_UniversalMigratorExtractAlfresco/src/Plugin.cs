using Framework;
using System.Windows.Controls;
using UniversalMigrator.Connectivity.Alfresco.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Alfresco.Wpf
{
    /// <summary>
    /// Provides registration capabilities for the <see cref="UniversalMigrator.Extract.Alfresco.Wpf"/> assembly and its types.
    /// </summary>
    /// <remarks>
    /// This class contains the global registration method (<see cref="Register(ExtensionPipelineBuilder)"/>).
    /// </remarks>
    public static class Plugin
    {
        #region Plugin
        /// <summary>
        /// Registers the embedded resources of the <see cref="UniversalMigrator.Extract.Alfresco.Wpf"/> assembly into the embedded resources pipeline.
        /// </summary>
        /// <param name="Builder">The current pipeline builder.</param>
        /// <returns>The pipeline builder encapsulating all registrations.</returns>
        public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder.RegisterType<InterfaceExtension>();
        #endregion
    }
}
