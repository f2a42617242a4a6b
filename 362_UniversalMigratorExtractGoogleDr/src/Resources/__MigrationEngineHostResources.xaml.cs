/*
 * Code-behind for a WPF resource dictionary. Its constructor is empty, and it adds no members of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf.Resources
{
    public partial class __MigrationEngineHostResources : System.Windows.ResourceDictionary
    {
        
        public __MigrationEngineHostResources()
        {
        }
    }
}
