/*
 * ItemsControl that wraps every item, even a UIElement, in a generated container.
 */
using System.Windows;
using System.Windows.Controls;

namespace Framework.Windows.Wpf.Controls
{
    public class ManualItemsControl : ItemsControl
    {
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return false;
        }
    }
}
