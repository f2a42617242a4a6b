/*
 * Adds this extension's InterfaceExtension type to the host's extension pipeline builder and
 * returns that builder so calls can be chained.
 */
namespace UniversalMigrator.Inject.CenterBase.Wpf
{
    using global::Framework;

    public static class Plugin
    {
        public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
        {
            return Builder
                .RegisterType<InterfaceExtension>();
        }
    }
}
