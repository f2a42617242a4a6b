/*
 * Registers InterfaceExtension with the extension pipeline builder and returns the builder that
 * RegisterType gives back.
 */
using System.Collections.Concurrent;
using Framework.Wpf.Mvvm;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf;

using Framework;

public static class Plugin
{
	public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder) => Builder.RegisterType<InterfaceExtension>();
}
