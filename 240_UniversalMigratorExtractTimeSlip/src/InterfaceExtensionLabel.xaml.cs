/*
 * Header label, hidden from designer and toolbox, whose constructor only loads its XAML.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.TimeSlips.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel() => InitializeComponent();
}
