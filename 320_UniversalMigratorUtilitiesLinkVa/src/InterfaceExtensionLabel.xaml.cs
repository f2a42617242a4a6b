/*
 * Code-behind for a WPF element hidden from the designer and toolbox; its constructor loads the
 * markup.
 */
using System.ComponentModel;

namespace UniversalMigrator.Utilities.LinkValidation.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
