/*
 * Binds the shared application-resources markup extension to this assembly's resource dictionary
 * type.
 */
using System.Windows;
using Framework.Windows.Wpf;

namespace UniversalMigrator.Extract.ZolaSuite.Wpf
{
	internal class ApplicationResourcesExtension : ApplicationResourcesExtension<Resources.__AssemblyResources>
	{
	}
}
