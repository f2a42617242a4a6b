using Framework;

namespace UniversalMigrator.Wpf.Branding.Common;

/// <summary>
/// The common branding, which the editions register before the module set: the program's own main
/// window (MainWindowExtension), which the launcher opens.
/// </summary>
public static class Plugin
{
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder.RegisterType<MainWindowExtension>();
}
