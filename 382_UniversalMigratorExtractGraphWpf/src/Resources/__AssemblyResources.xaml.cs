using System.Windows;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.Graph.Wpf.Resources;

/// <summary>
/// Interaction logic for __AssemblyResources.xaml
/// </summary>
public partial class __AssemblyResources : ResourceDictionary
{
	/// <summary>
	/// Kept parameterless so the dictionary can be created from XAML or by type.
	/// </summary>
	public __AssemblyResources()
	{
	}
}
