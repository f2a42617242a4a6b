/*
 * Code-behind for a XAML label control hidden from the designer toolbox.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Selrelin.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
