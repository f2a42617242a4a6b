/*
 * Binds the shared application-resources markup extension to this assembly's __AssemblyResources
 * type and adds no members of its own.
 */
using UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf.Resources;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

internal class ApplicationResourcesExtension : global::Framework.Windows.Wpf.ApplicationResourcesExtension<__AssemblyResources>
{
}
