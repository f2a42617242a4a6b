/*
 * Hidden from designer toolboxes, this label only loads its XAML when constructed.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Dynamics.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
