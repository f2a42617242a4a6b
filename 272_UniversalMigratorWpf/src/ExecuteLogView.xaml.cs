using System.Windows.Controls;

namespace UniversalMigrator.Wpf;

/// <summary>
/// Represents a <see cref="ExecuteLogView" />.
/// </summary>
public partial class ExecuteLogView : UserControl
{
    /// <summary>
    /// Initializes a new <see cref="ExecuteLogView" />.
    /// </summary>
    public ExecuteLogView()
    {
        // Creates PART_Log from the XAML; without this call the contributor would pass a null text
        // box to the logger.
        InitializeComponent();
    }
}
