/*
 * WPF label code-behind: the constructor loads its XAML, and attributes hide it from toolboxes.
 */
using System.ComponentModel;

namespace UniversalMigrator.Inject.IManageWork.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
