// Stands in for Telerik.Windows.Controls.FileDialogs.DialogOpeningEventArgs (Telerik UI for WPF, not
// served): hands the dialog about to open to the handler, which may adjust it.
using System.Windows;
using Microsoft.Win32;

namespace Telerik.Windows.Controls.FileDialogs;

public class DialogOpeningEventArgs : RadRoutedEventArgs
{
    public DialogOpeningEventArgs(RoutedEvent RoutedEvent, object Source, CommonItemDialog Dialog) : base(RoutedEvent, Source)
    {
        this.Dialog = Dialog;
    }

    /// <summary>
    /// The dialog about to open (InitialDirectory, …).
    /// </summary>
    public CommonItemDialog Dialog { get; }
}
