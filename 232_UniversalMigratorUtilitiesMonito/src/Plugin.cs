using Framework;
using UniversalMigrator.Utilities.Monitor.BackupProgress;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

/// <summary>
/// Provides a plugin entry point for the WPF backup progress monitor.
/// </summary>
public static class Plugin
{
	/// <summary>
	/// Registers the backup progress monitor's UI extensions with an extension pipeline builder.
	/// </summary>
	/// <param name="Builder">The extension pipeline builder to register services with.</param>
	/// <returns>The same <paramref name="Builder"/>, for method chaining.</returns>
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
	{
		// Both types go through the same builder, so the interface extension and the engine host
		// contributor are registered together; the builder is returned so callers can keep
		// chaining.
		return Builder
			.RegisterType<InterfaceExtension>()
			.RegisterType<MigrationEngineHostContributor>();
	}
}
