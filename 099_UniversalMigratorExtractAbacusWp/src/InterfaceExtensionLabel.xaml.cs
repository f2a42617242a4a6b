/*
 * Label code-behind that only loads its XAML, kept out of designer toolboxes.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Abacus.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
	public InterfaceExtensionLabel() => InitializeComponent();
}
