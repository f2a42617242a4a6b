/*
 * Fixes the framework's generic application resources extension to the __AssemblyStyles type and
 * adds no members of its own.
 */
namespace UniversalMigrator.Wpf;

public class ApplicationResourcesExtension : Framework.Windows.Wpf.ApplicationResourcesExtension<Resources.__AssemblyStyles>
{
}
