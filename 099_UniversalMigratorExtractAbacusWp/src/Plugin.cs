using Framework;

namespace UniversalMigrator.Extract.Abacus.Wpf;

/// <summary>
/// Registration entry point of the Abacus screen, which the edition list includes.
/// </summary>
public static class Plugin
{
	/// <summary>
	/// Returns the builder so registrations can be chained.
	/// </summary>
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder.RegisterType<InterfaceExtension>();
}
