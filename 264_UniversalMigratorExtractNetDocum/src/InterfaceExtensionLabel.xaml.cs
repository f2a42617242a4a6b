/*
 * Code-behind for a XAML control kept out of the designer and toolbox; its constructor loads the
 * markup.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.NetDocuments.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
