/*
 * Registers the InterfaceExtension type on a pipeline builder and returns what that registration
 * call yields.
 */
using Framework;

namespace UniversalMigrator.Extract.Selrelin.Wpf
{
    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
        {
            return Builder
                .RegisterType<InterfaceExtension>();
        }
    }
}
