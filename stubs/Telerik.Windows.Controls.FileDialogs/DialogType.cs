// Stands in for Telerik.Windows.Controls.FileDialogs.DialogType (Telerik UI for WPF, not served).
namespace Telerik.Windows.Controls.FileDialogs;

/// <summary>
/// The kind of file dialog a picker opens.
/// </summary>
public enum DialogType
{
    OpenFile,
    SaveFile,
    OpenFolder
}
