using Framework;

namespace UniversalMigrator.Utilities.DataValidation.Wpf;

/// <summary>
/// Host extension registration for this project.
/// </summary>
public static class Plugin
{
    /// <summary>
    /// Registers this project's interface extension and host contributor with the host.
    /// </summary>
    /// <param name="Builder">The host's mutable registration pipeline.</param>
    /// <returns>The pipeline after registration, supporting fluent chaining.</returns>
    public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder
        .RegisterType<InterfaceExtension>()
        .RegisterType<MigrationEngineHostContributor>();
}
