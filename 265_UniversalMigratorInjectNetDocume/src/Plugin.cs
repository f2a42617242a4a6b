using Framework;

namespace UniversalMigrator.Inject.NetDocuments.Wpf;

public static class Plugin
{
	/// <summary>
	/// Adds the interface extension to the builder and returns the builder so calls can be chained.
	/// </summary>
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder.RegisterType<InterfaceExtension>();
}
