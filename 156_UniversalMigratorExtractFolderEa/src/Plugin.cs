/*
 * Adds the InterfaceExtension type to an extension pipeline when this plugin is registered.
 */
using Framework;
using UniversalMigrator.Extract.Folder;

namespace UniversalMigrator.Extract.Folder.Easy.Wpf
{
    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register( ExtensionPipelineBuilder Builder )
        {
            // Returns RegisterType's result rather than Builder itself.
            return( Builder.RegisterType<InterfaceExtension>() );
        }
    }
}
