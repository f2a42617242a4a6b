/*
 * Adds InterfaceExtension to an extension pipeline through one static registration call.
 */
using Framework;
using UniversalMigrator.Transform.DocumentFile_To_Communication.Wpf;

namespace UniversalMigrator.Transform.DocumentFile_To_Communication.Wpf;

public static class Plugin
{
    public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
    {
        // Passes back the builder that RegisterType returns, not the argument itself.
        return Builder.RegisterType<InterfaceExtension>();
    }
}
