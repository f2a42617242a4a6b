/*
 * Code-behind for a XAML label, hidden from designer and toolbox, that only loads its markup.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.LinkedIn.Wpf;

[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel
{
    public InterfaceExtensionLabel()
    {
        InitializeComponent();
    }
}
