// Stands in for Telerik.Windows.Controls.RadTreeView (Telerik UI for WPF, not served): a WPF tree view
// whose items are RadTreeViewItems and which raises ItemDoubleClick.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls;

public class RadTreeView : TreeView
{
    /// <summary>
    /// Raised by an item that is double-clicked; the event's OriginalSource is that RadTreeViewItem.
    /// </summary>
    public static readonly RoutedEvent ItemDoubleClickEvent = EventManager.RegisterRoutedEvent("ItemDoubleClick", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadTreeView));

    public event EventHandler<RadRoutedEventArgs> ItemDoubleClick
    {
        add => AddHandler(ItemDoubleClickEvent, value);
        remove => RemoveHandler(ItemDoubleClickEvent, value);
    }

    protected override DependencyObject GetContainerForItemOverride() => new RadTreeViewItem();

    protected override bool IsItemItsOwnContainerOverride(object item) => item is RadTreeViewItem;
}
