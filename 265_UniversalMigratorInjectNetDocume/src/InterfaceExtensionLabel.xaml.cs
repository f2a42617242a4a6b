/*
 * Code-behind for the inject-side XAML control, hidden from designer and toolbox and built by
 * InitializeComponent in its constructor.
 */
using System.ComponentModel;

namespace UniversalMigrator.Inject.NetDocuments.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
