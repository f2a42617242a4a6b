/*
 * Code-behind of a XAML label hidden from the designer and toolbox; construction loads its markup.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.FenviRex.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
