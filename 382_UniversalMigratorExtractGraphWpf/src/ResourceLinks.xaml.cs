/*
 * WPF user control built from its XAML markup and hidden from the designer toolbox and design-time
 * view.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.Graph.Wpf;

/// <summary>
/// Interaction logic for ResourceLinks.xaml
/// </summary>
[ToolboxItem(false),
 DesignTimeVisible(false)]
public partial class ResourceLinks : UserControl
{
    public ResourceLinks()
    {
        this.InitializeComponent();
    }
}
