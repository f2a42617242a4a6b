/*
 * Registers InterfaceExtension on the given pipeline builder and returns whatever RegisterType
 * gives back.
 */
using Framework;

namespace UniversalMigrator.Extract.MFiles.Wpf
{
    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register(
            ExtensionPipelineBuilder Builder)
        {
            return Builder.RegisterType<InterfaceExtension>();
        }
    }
}
