// Stands in for Telerik.Windows.Controls.RadTreeViewItem (Telerik UI for WPF, not served): a WPF tree
// view item that raises RadTreeView.ItemDoubleClick when it is double-clicked.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telerik.Windows.Controls;

public class RadTreeViewItem : TreeViewItem
{
    protected override DependencyObject GetContainerForItemOverride() => new RadTreeViewItem();

    protected override bool IsItemItsOwnContainerOverride(object item) => item is RadTreeViewItem;

    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        // The innermost item under the mouse sees the press first; TreeViewItem marks it handled, so
        // only that item raises the double click.
        if (!e.Handled && e.ClickCount == 2)
        {
            RaiseEvent(new RadRoutedEventArgs(RadTreeView.ItemDoubleClickEvent, this));
        }

        base.OnMouseLeftButtonDown(e);
    }
}
