/*
 * Two attached properties drive an element's tooltip. ToolTipDataContext, when non-null, is pushed
 * into the tooltip's DataContext each time the tooltip opens. ToolTipTemplate replaces the ToolTip
 * with a ContentControl whose template and content are bound to the element's ToolTipTemplate and
 * ToolTipDataContext values. Both callbacks reach the element through ToolTipAdapter, so they work
 * on a FrameworkElement or FrameworkContentElement and do nothing on other objects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// https://stackoverflow.com/a/26037128
    /// </summary>
    public static partial class ToolTipExtensions
    {
        /// <summary>
        /// The default is null, so the opening handler is not attached until a value is set.
        /// </summary>
        public static readonly DependencyProperty ToolTipDataContextProperty = DependencyProperty.RegisterAttached(
              "ToolTipDataContext"
            , typeof(object)
            , typeof(ToolTipExtensions)
            , new PropertyMetadata(ToolTipDataContext.PropertyChanged)
            );
        public static void SetToolTipDataContext(this DependencyObject This, Object NewValue)
        {
            This.SetValue(ToolTipDataContextProperty, NewValue);
        }
        public static Object GetToolTipDataContext(this DependencyObject This)
        {
            return This.GetValue(ToolTipDataContextProperty);
        }
        private static class ToolTipDataContext
        {
            public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if (ToolTipAdapter.Create(sender) is ToolTipAdapter Adapter)
                {
                    // Removing first keeps one subscription per element, and a null value leaves
                    // it unsubscribed. Removal finds the handler because it is the same static
                    // method each time.
                    Adapter.ToolTipOpening -= ToolTipOpening;
                    if (e.NewValue is not null)
                    {
                        Adapter.ToolTipOpening += ToolTipOpening;
                    }
                }
            }
            private static void ToolTipOpening(object sender, ToolTipEventArgs e)
            {
                if (ToolTipAdapter.Create(sender) is ToolTipAdapter Adapter)
                {
                    if (DataContextAdapter.Create(Adapter.ToolTip) is DataContextAdapter TipAdapter)
                    {
                        // The value is read when the tooltip opens, so a change made while it is
                        // closed shows at the next opening. If DataContextAdapter.Create gives no
                        // adapter for the ToolTip, nothing is set.
                        TipAdapter.DataContext = ToolTipExtensions.GetToolTipDataContext(Adapter.Target);
                    }
                }
            }
        }
    }
    /// <summary>
    /// https://social.msdn.microsoft.com/Forums/vstudio/en-US/de2f5512-2fc5-42fe-8c81-40193b0ccf46/wpf-tooltips-and-databinding
    /// </summary>
    public static partial class ToolTipExtensions
    {
        public static readonly DependencyProperty ToolTipTemplateProperty = DependencyProperty.RegisterAttached("ToolTipTemplate",
                typeof(DataTemplate),
                typeof(ToolTipExtensions),
                new PropertyMetadata(ToolTipTemplate.PropertyChanged)
                );
        public static void SetToolTipTemplate(this DependencyObject This, DataTemplate NewValue)
        {
            This.SetValue(ToolTipTemplateProperty, NewValue);
        }
        public static DataTemplate? GetToolTipTemplate(this DependencyObject This)
        {
            return This.GetValue(ToolTipTemplateProperty) as DataTemplate;
        }
        private static class ToolTipTemplate
        {
            public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if (ToolTipAdapter.Create(sender) is ToolTipAdapter Adapter)
                {
                    ContentControl? Tip = null;
                    // Any value other than a DataTemplate, null included, leaves Tip null, so the
                    // element's ToolTip is cleared.
                    if (e.NewValue is DataTemplate)
                    {
                        // These are bindings rather than copied values, so later changes to either
                        // attached property reach the existing tip without rebuilding it.
                        Binding Binding = new Binding()
                        {
                            Path = new PropertyPath(ToolTipExtensions.ToolTipTemplateProperty),
                            Source = sender,
                        };
                        Binding dataContextBinding = new()
                        {
                            Path = new PropertyPath(ToolTipExtensions.ToolTipDataContextProperty),
                            Source = sender,
                        };
                        Tip = new ContentControl();
                        Tip.SetBinding(ContentControl.ContentTemplateProperty, Binding);
                        // Content comes from ToolTipDataContext through an explicit Source, so it
                        // doesn't depend on the tip's own DataContext.
                        Tip.SetBinding(ContentControl.ContentProperty, dataContextBinding);
                    }
                    Adapter.ToolTip = Tip;
                }
            }
        }
    }
}
