/*
 * Adds InterfaceExtension to the given pipeline builder and returns the builder for chaining.
 */
using Framework;
using UniversalMigrator.Extract.Dynamics.Wpf;


namespace UniversalMigrator.Extract.Dynamics.Wpf;

public static class Plugin
{
    public static ExtensionPipelineBuilder Register(
        ExtensionPipelineBuilder Builder)
    {
        return Builder.RegisterType<InterfaceExtension>();
    }
}
