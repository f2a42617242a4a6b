/*
 * XAML label code-behind hidden from toolbox and designer; it only loads its markup.
 */
using System.ComponentModel;

namespace UniversalMigrator.Transform.DocumentFile_To_Communication.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel()
	{
		InitializeComponent();
	}
}
