/*
 * Code-behind of a WPF label that loads its XAML in the constructor.
 */
using System.ComponentModel;

namespace UniversalMigrator.Undo.ZenleVik.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
