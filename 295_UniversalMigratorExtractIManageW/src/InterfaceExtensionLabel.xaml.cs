/*
 * Label control hidden from design tools; its constructor only loads its XAML.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.IManage.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
