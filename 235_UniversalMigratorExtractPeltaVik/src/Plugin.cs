/*
 * Registers the InterfaceExtension type with the given pipeline builder and returns RegisterType's
 * result.
 */
using Framework;
using UniversalMigrator.Extract.PeltaVik.Wpf;


namespace UniversalMigrator.Extract.PeltaVik.Wpf
{  
	public static class Plugin
	{    
		public static ExtensionPipelineBuilder Register( ExtensionPipelineBuilder Builder )
		{
      return Builder.RegisterType<InterfaceExtension>();
		}
	}
}
