using Framework;

namespace UniversalMigrator.Extract.Sharepoint.Wpf;

/// <summary>
/// Entry point the host calls to add this extractor's screens to its pipeline.
/// </summary>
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
