/*
 * Kept out of the WPF designer and toolbox; the constructor loads the control's XAML content.
 */
using System.ComponentModel;

namespace UniversalMigrator.Utilities.DataValidation.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
