/*
 * Ties this assembly's resource dictionary to the shared application resources markup extension
 * base.
 */
namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;
using Framework.Windows.Wpf;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf.Resources;

class ApplicationResourcesExtension : ApplicationResourcesExtension<__AssemblyResources>
{
}
