/*
 * Code-behind class for a XAML resource dictionary; its constructor body is empty.
 */
using System.Windows;

namespace UniversalMigrator.Extract.CasePeer.Wpf.Resources;
public partial class __MigrationEngineHostResources : ResourceDictionary
{
	public __MigrationEngineHostResources()
	{
	}
}
