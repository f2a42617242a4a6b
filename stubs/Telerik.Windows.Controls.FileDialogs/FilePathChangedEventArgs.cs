// Stands in for Telerik.Windows.Controls.FileDialogs.FilePathChangedEventArgs (Telerik UI for WPF, not
// served).
using System.Windows;

namespace Telerik.Windows.Controls.FileDialogs;

public class FilePathChangedEventArgs : RadRoutedEventArgs
{
    public FilePathChangedEventArgs(RoutedEvent RoutedEvent, object Source, string FilePath) : base(RoutedEvent, Source)
    {
        this.FilePath = FilePath;
    }

    /// <summary>
    /// The new path.
    /// </summary>
    public string FilePath { get; }
}
