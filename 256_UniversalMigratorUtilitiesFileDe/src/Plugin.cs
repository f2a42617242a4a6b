/*
 * Adds this assembly's InterfaceExtension type to an ExtensionPipelineBuilder and returns what
 * RegisterType gives back.
 */
using Framework;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Utilities.FileDetector.Wpf;

public static class Plugin
{
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
	{
		return Builder.RegisterType<InterfaceExtension>();
	}
}
