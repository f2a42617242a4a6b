/*
 * Code-behind for a user control hidden from designer toolboxes, whose constructor only loads its
 * XAML-defined content through InitializeComponent.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Markup;

namespace UniversalMigrator.Transform.Email.Wpf;

/// <summary>
/// Interaction logic for InterfaceExtensionLabel.xaml.
/// </summary>
[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel : UserControl
{
    public InterfaceExtensionLabel() {
        InitializeComponent();
    }
}
