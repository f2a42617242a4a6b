/*
 * Loads this WPF label's XAML; its attributes keep it off designer toolboxes.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
