/*
 * Code-behind for a resource dictionary whose constructor adds no work.
 */
using System.Windows;

namespace UniversalMigrator.Extract.IxroNo.Wpf.Resources
{
	public partial class __MainWindowResources : ResourceDictionary
	{
		public __MainWindowResources()
		{
		}
	}
}
