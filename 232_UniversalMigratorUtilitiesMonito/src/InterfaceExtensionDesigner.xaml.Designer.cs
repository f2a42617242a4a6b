using System.ComponentModel;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

/// <summary>
/// Defines the <see cref="InterfaceExtensionDesigner" />
/// </summary>
[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionDesigner : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
{
    /// <summary>
    /// Initializes a new instance of the <see cref="InterfaceExtensionDesigner"/> class.
    /// </summary>
    public InterfaceExtensionDesigner()
    {
        this.InitializeComponent();

    }
}
