// Not in the repository: the tab header of the file detector.
using System.ComponentModel;

namespace UniversalMigrator.Utilities.FileDetector.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
