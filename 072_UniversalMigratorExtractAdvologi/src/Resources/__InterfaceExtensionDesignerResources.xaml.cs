/*
 * Code-behind for the designer's WPF resource dictionary; its constructor adds no setup.
 */
namespace UniversalMigrator.Extract.Advologix.Wpf.Resources
{
    public partial class __InterfaceExtensionDesignerResources : System.Windows.ResourceDictionary
    {
        public __InterfaceExtensionDesignerResources()
        {
        }
    }
}
