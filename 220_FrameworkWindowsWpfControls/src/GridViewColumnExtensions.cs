/*
 * Defines an attached DataTemplate property that any FrameworkElement can carry, with
 * extension-method accessors. The value is only stored and read back, and nothing in this code
 * reacts when it changes.
 */
using System.Windows;

namespace Framework.Windows.Wpf.Controls
{
    public static class GridViewColumnExtensions
    // https://stackoverflow.com/questions/11433472/grouppanel-binding-issue
    // https://stackoverflow.com/questions/25336236/bind-listview-grouppaneltemplate-header-to-an-item-from-intemplateselector
    // https://stackoverflow.com/questions/24463640/how-to-define-a-listview-groupstyle-column-header-using-itemtemplate-or-itemtemp
    {
        /// <summary>
        /// Registered with no metadata, so its default is null and no change callback runs.
        /// GetGroupPanelItemTemplate returns null until a template is set.
        /// </summary>
        public static readonly DependencyProperty GroupPanelItemTemplateProperty = DependencyProperty.RegisterAttached(
              "GroupPanelItemTemplate"
            , typeof(DataTemplate)
            , typeof(GridViewColumnExtensions)
            );

        public static void SetGroupPanelItemTemplate(this FrameworkElement element, DataTemplate value)
        {
            element.SetValue(GroupPanelItemTemplateProperty, value);
        }
        public static DataTemplate GetGroupPanelItemTemplate(this FrameworkElement element)
        {
            return (DataTemplate)element.GetValue(GroupPanelItemTemplateProperty);
        }
        private static class GroupPanelItemTemplate
        {
            public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e) 
            { 
            }
        }
    }
}
