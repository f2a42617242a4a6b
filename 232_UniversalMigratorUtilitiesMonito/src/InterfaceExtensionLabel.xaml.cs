using System.ComponentModel;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

/// <summary>
/// Defines the <see cref="InterfaceExtensionLabel" />
/// </summary>
[DesignTimeVisible(false)]
[ToolboxItem(false)]
public partial class InterfaceExtensionLabel : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
{
    /// <summary>
    /// Initializes a new instance of the <see cref="InterfaceExtensionLabel"/> class.
    /// </summary>
    public InterfaceExtensionLabel()
    {
        // The label binds to AppName, so it shows text only when its inherited DataContext is a
        // MigrationEngineModel.
        this.InitializeComponent();

    }
}
