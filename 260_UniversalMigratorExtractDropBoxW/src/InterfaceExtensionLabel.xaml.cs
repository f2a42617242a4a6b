/*
 * Code-behind for the tab header label; it only loads its markup-defined content when constructed.
 */
#nullable enable
using System.ComponentModel;

namespace UniversalMigrator.Extract.DropBox.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
    public InterfaceExtensionLabel()
    {
        this.InitializeComponent();
    }
}
