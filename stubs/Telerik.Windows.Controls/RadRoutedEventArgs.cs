// Stands in for Telerik.Windows.RadRoutedEventArgs (Telerik UI for WPF, not served).
using System.Windows;

namespace Telerik.Windows;

/// <summary>
/// Routed event data of the Telerik controls.
/// </summary>
public class RadRoutedEventArgs : RoutedEventArgs
{
    public RadRoutedEventArgs()
    {
    }

    public RadRoutedEventArgs(RoutedEvent RoutedEvent) : base(RoutedEvent)
    {
    }

    public RadRoutedEventArgs(RoutedEvent RoutedEvent, object Source) : base(RoutedEvent, Source)
    {
    }
}
