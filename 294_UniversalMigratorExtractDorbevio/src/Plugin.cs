/*
 * Adds InterfaceExtension to the given pipeline builder through RegisterType and returns that
 * call's result.
 */
namespace UniversalMigrator.Extract.Dorbevio.Wpf
{
	using Framework;

	public static class Plugin
	{
		public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
		{
			return Builder.RegisterType<InterfaceExtension>();
		}
	}
}
