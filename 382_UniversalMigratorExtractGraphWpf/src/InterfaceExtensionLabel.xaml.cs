/*
 * Code-behind for the tab header control built by the designer's header factory; it only loads its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.Graph.Wpf;

/// <summary>
/// Interaction logic for InterfaceExtensionLabel.xaml
/// </summary>
[System.ComponentModel.DesignTimeVisible(false)]
[System.ComponentModel.ToolboxItem(false)]
public partial class InterfaceExtensionLabel : UserControl
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
