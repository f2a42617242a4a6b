namespace UniversalMigrator.Extract.Seltalio.Wpf;

/// <summary>
/// Entry point the host calls to add this extractor's screens to its pipeline.
/// </summary>
public static class Plugin
{
    /// <summary>
    /// Returns the builder the registration produced so calls can be chained.
    /// </summary>
    public static Framework.ExtensionPipelineBuilder Register(Framework.ExtensionPipelineBuilder Builder)
    {
        // Only the interface extension type is registered here; the engine model is not registered
        // in this method.
        return Builder.RegisterType<InterfaceExtension>();
    }
}
