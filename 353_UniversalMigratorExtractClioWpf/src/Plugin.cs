using Framework;

namespace UniversalMigrator.Extract.Clio.Wpf;

public static class Plugin
{
	/// <summary>
	/// Returns the builder so registrations can be chained.
	/// </summary>
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
	{
		return Builder.RegisterType<InterfaceExtension>();
	}
}
