// Stands in for Telerik.Windows.Controls.FileDialogs.ExplorerControl (Telerik UI for WPF, not served):
// holds the current folder. Like the original it reports a folder change only through its internal
// view model's PropertyChanged ("CurrentParentDirectory"), which callers reach by reflection.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.FileDialogs;

public class ExplorerControl : Control
{
    public static readonly DependencyProperty CurrentDirectoryPathProperty = DependencyProperty.Register(nameof(CurrentDirectoryPath), typeof(string), typeof(ExplorerControl), new PropertyMetadata(null, CurrentDirectoryPath_Changed));

    public string? CurrentDirectoryPath
    {
        get => (string?)GetValue(CurrentDirectoryPathProperty);
        set => SetValue(CurrentDirectoryPathProperty, value);
    }

    internal ExplorerViewModel InternalViewModel { get; } = new();

    private static void CurrentDirectoryPath_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ExplorerControl)d).InternalViewModel.CurrentParentDirectory = (string?)e.NewValue;
    }

    internal sealed class ExplorerViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public string? CurrentParentDirectory
        {
            get => field;
            set
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentParentDirectory)));
            }
        }
    }
}
