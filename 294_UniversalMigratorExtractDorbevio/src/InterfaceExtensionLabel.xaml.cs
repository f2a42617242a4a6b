/*
 * Tab header label hidden from design tools; it only loads its XAML.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Dorbevio.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel() => InitializeComponent();
}
