using System.Windows;
using System.Windows.Controls;
using Framework;
using UniversalMigrator.Extract.ZolaSuite.Wpf;

namespace UniversalMigrator.Extract.ZolaSuite.Wpf.Resources
{
	public partial class __AssemblyResources : ResourceDictionary
	{
	}
}
