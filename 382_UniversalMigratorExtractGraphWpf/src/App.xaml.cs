/*
 * Connects the framework's application resources extension to this assembly's resource dictionary
 * type.
 */
using UniversalMigrator.Extract.Graph.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf;

internal class ApplicationResourcesExtension : Framework.Windows.Wpf.ApplicationResourcesExtension<Resources.__AssemblyResources>
{
}
