/*
 * Registers InterfaceExtension on a supplied extension pipeline builder and hands a builder back.
 */
using Framework;

using StringTokenFormatter;


using Telerik.Windows.Controls;

namespace UniversalMigrator.Inject.Folder.Wpf
	{
	public static class Plugin
		{
		public static ExtensionPipelineBuilder Register(ExtensionPipelineBuilder Builder)
			{
			// Returns RegisterType's result rather than the argument, so callers can keep
			// chaining.
			return Builder.RegisterType<InterfaceExtension>();
			}
		}
	}
