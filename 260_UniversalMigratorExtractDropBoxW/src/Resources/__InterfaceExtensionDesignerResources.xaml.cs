using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace UniversalMigrator.Extract.DropBox.Wpf.Resources
{
	public partial class __InterfaceExtensionDesignerResources : ResourceDictionary
	{

	}
}
