using Framework;

namespace UniversalMigrator.Transform.Email.Wpf;

/// <summary>
/// Static entry point; registering only InterfaceExtension returns the same builder so further
/// registrations can be chained.
/// </summary>
public static class Plugin {
    /// <summary>
    /// Registers the interface extension as a plugin.
    /// </summary>
    /// <param name="Builder">
    /// The extension pipeline builder.
    /// </param>
    /// <returns>
    /// The extension pipeline builder.
    /// </returns>
    public static ExtensionPipelineBuilder Register(
        ExtensionPipelineBuilder Builder
    ) => Builder.RegisterType<InterfaceExtension>();
}
