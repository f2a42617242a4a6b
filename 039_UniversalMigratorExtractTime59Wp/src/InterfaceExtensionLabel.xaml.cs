/*
 * Code-behind for a WPF label: loads its XAML, hidden from designer toolboxes.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Time59.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
