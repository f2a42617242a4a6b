/*
 * Registers the LinkedIn interface extension type with a pipeline builder.
 */
using Framework;
using UniversalMigrator.Extract.LinkedIn;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.LinkedIn.Wpf
{
    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
        {
            // The builder returned by RegisterType is passed back to the caller.
            return Builder.RegisterType<InterfaceExtension>();
        }
    }
}
