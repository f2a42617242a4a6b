/*
 * Code-behind of a WPF XAML element kept out of designer and toolbox.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.CasePeer.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
    public InterfaceExtensionLabel()
    {
        InitializeComponent();
    }
}
