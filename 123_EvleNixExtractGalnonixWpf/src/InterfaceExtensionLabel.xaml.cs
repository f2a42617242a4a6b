/*
 * Code-behind of a XAML control, hidden from designers, that only loads its markup.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Galnonix.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
