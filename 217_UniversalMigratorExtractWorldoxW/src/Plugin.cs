/*
 * Adds InterfaceExtension to the given pipeline builder and returns whatever builder RegisterType
 * yields.
 */
using Framework;

namespace UniversalMigrator.Extract.Worldox.Wpf
{
    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
        {
            return Builder.RegisterType<InterfaceExtension>();
        }
    }
}
