// Stands in for Telerik.Windows.Controls.NavigationButtonsEventArgs (Telerik UI for WPF, not served):
// the data of a wizard's navigation button events.
namespace Telerik.Windows.Controls;

public class NavigationButtonsEventArgs : RadRoutedEventArgs
{
    /// <summary>
    /// Index of the page the wizard moves to; a handler may change it.
    /// </summary>
    public int SelectedPageIndex { get; set; }
}
