using Framework;

namespace UniversalMigrator.Inject.IManageWork.Wpf;

/// <summary>
/// Entry point the host calls to add this extension's InterfaceExtension type to its pipeline.
/// </summary>
public static class Plugin
{
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder.RegisterType<InterfaceExtension>();
}
