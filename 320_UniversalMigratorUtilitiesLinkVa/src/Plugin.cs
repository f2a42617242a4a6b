using Framework;
using UniversalMigrator.Utilities.LinkValidation.Wpf;

namespace UniversalMigrator.Utilities.LinkValidation.Wpf
{
	/// <summary>
	/// Provides a mechanism for registering services for dependency-injection.
	/// </summary>
	public static class Plugin
	{
		/// <summary>
		/// Activates services provided by the plugin, and registers them.
		/// </summary>
		public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder
			.RegisterType<InterfaceExtension>()
			.RegisterType<MigrationEngineHostContributor>();
	}
}
