/*
 * Registers two WPF types with an extension pipeline builder and returns the builder from the
 * chained calls.
 */
using Framework;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;
using UniversalMigrator.Utilities.Monitor.Wpf;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

public static class Plugin
{
    public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
    {
		// Each RegisterType result is used for the next call, so their order is kept.
		return Builder.RegisterType<InterfaceExtension>().RegisterType<MigrationEngineHostContributor>();
    }
}
