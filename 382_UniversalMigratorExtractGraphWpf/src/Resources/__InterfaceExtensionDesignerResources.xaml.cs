/*
 * Partial code-behind for a XAML resource class; its constructor does nothing.
 */
namespace UniversalMigrator.Extract.Graph.Wpf.Resources;

public partial class __InterfaceExtensionDesignerResources
{
    public __InterfaceExtensionDesignerResources()
    {
    }
}
