/*
 * Fixes the generic application-resources extension to this assembly's resource class as a
 * non-generic subclass.
 */
using Framework.Windows.Wpf;
using System.Windows.Markup;

namespace UniversalMigrator.Csv.Wpf
{
    public class ApplicationResourcesExtension : ApplicationResourcesExtension<Resources.__AssemblyResources>
    {
        public ApplicationResourcesExtension()
        {
        }
    }
}
