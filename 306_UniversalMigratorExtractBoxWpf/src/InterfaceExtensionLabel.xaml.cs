/*
 * Code-behind for a WPF element kept out of the designer and toolbox; construction only loads its
 * markup.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Box.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
