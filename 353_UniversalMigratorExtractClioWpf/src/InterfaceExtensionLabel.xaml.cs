/*
 * Code-behind of a WPF label that loads its XAML and stays off design toolboxes.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Clio.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
