/*
 * Registers InterfaceExtension on the extension pipeline builder and returns whatever the
 * registration call returns.
 */
using Framework;


namespace UniversalMigrator.Extract.NetDocuments.Wpf
{
    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
        {
            return Builder.RegisterType<InterfaceExtension>();
        }
    }
}
