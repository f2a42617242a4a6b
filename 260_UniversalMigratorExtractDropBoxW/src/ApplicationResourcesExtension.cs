/*
 * Makes this assembly's resources available through the framework's generic application resources
 * extension.
 */
#nullable enable
namespace UniversalMigrator.Extract.DropBox.Wpf;

internal class ApplicationResourcesExtension : global::Framework.Windows.Wpf.ApplicationResourcesExtension<UniversalMigrator.Extract.DropBox.Wpf.Resources.__AssemblyResources>
{
    public ApplicationResourcesExtension()
    {
    }
}
