// Stands in for Telerik.Windows.Controls.RadFilePathPicker (Telerik UI for WPF, not served): holds a
// file path, raises FilePathChanged when it changes, and on a double click opens a file dialog after
// raising DialogOpening.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Telerik.Windows.Controls.FileDialogs;

namespace Telerik.Windows.Controls;

public class RadFilePathPicker : Control
{
    public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register(nameof(FilePath), typeof(string), typeof(RadFilePathPicker), new PropertyMetadata(null, FilePath_Changed));

    public static readonly RoutedEvent FilePathChangedEvent = EventManager.RegisterRoutedEvent(nameof(FilePathChanged), RoutingStrategy.Bubble, typeof(EventHandler<FilePathChangedEventArgs>), typeof(RadFilePathPicker));

    public static readonly RoutedEvent DialogOpeningEvent = EventManager.RegisterRoutedEvent(nameof(DialogOpening), RoutingStrategy.Bubble, typeof(EventHandler<DialogOpeningEventArgs>), typeof(RadFilePathPicker));

    public string? FilePath
    {
        get => (string?)GetValue(FilePathProperty);
        set => SetValue(FilePathProperty, value);
    }

    public event EventHandler<FilePathChangedEventArgs> FilePathChanged
    {
        add => AddHandler(FilePathChangedEvent, value);
        remove => RemoveHandler(FilePathChangedEvent, value);
    }

    public event EventHandler<DialogOpeningEventArgs> DialogOpening
    {
        add => AddHandler(DialogOpeningEvent, value);
        remove => RemoveHandler(DialogOpeningEvent, value);
    }

    private static void FilePath_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var Picker = (RadFilePathPicker)d;
        Picker.RaiseEvent(new FilePathChangedEventArgs(FilePathChangedEvent, Picker, (string)e.NewValue));
    }

    protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
    {
        base.OnMouseDoubleClick(e);

        var Dialog = new OpenFileDialog();
        RaiseEvent(new DialogOpeningEventArgs(DialogOpeningEvent, this, Dialog));

        if (Dialog.ShowDialog() == true)
        {
            FilePath = Dialog.FileName;
        }
    }
}
