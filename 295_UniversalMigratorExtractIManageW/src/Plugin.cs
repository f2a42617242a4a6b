using Framework;

namespace UniversalMigrator.Extract.IManage.Wpf;

/// <summary>
/// Entry point the host calls to add this extension's InterfaceExtension type to its pipeline.
/// </summary>
public static class Plugin
{
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder.RegisterType<InterfaceExtension>();
}
