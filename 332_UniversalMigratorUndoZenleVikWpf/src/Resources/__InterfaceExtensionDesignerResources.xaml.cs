/*
 * Partial code-behind for a XAML resource dictionary; its constructor does no work.
 */
using System.Windows;

namespace UniversalMigrator.Undo.ZenleVik.Wpf.Resources
{
    public partial class __InterfaceExtensionDesignerResources : ResourceDictionary
    {
        public __InterfaceExtensionDesignerResources()
        {
        }
    }
}
