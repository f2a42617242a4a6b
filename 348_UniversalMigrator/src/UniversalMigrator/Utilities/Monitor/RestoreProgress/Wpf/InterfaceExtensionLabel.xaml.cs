/*
 * A designer-hidden control that only loads its XAML and serves as the header type returned by the
 * tab header factories.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

/// <summary>
/// Interaction logic for InterfaceExtensionLabel.xaml
/// </summary>
[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel : UserControl
{
    public InterfaceExtensionLabel()
    {
        this.InitializeComponent();
    }
}
