/*
 * Lets a container set one Margin for its direct children: a Decorator's child, a ContentControl's
 * content, or a Panel's children. Each qualifying FrameworkElement child is bound to the
 * container's attached Margin, so later changes to that value flow through the bindings. The
 * change callback applies the bindings at once and again on Loaded, so children that are present
 * only after loading are covered too.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Framework.Windows.Wpf.Controls
{
    // https://stackoverflow.com/a/30944750
    public static class MarginSetter
    {
        public static readonly DependencyProperty MarginProperty =
            DependencyProperty.RegisterAttached("Margin", typeof(Thickness), typeof(MarginSetter),
            new UIPropertyMetadata(new Thickness(), MarginChangedCallback));

        public static Thickness GetMargin(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(MarginProperty);
        }

        public static void SetMargin(DependencyObject obj, Thickness value)
        {
            obj.SetValue(MarginProperty, value);
        }

        public static void MarginChangedCallback(object sender,
            DependencyPropertyChangedEventArgs e)
        {
            if (sender is FrameworkElement elem)
            {
                // Removing before adding keeps exactly one Loaded handler per element, however
                // many times the margin changes.
                elem.Loaded -= Panel_Loaded;
                elem.Loaded += Panel_Loaded;
                ApplyValues(sender);
            }
        }

        private static void Panel_Loaded(object sender, System.EventArgs e)
        {
            ApplyValues(sender);
        }

        private static object[] GetChildren(object Input)
        {
            object[] Result = System.Array.Empty<object>();
            // An object other than a Decorator, ContentControl or Panel yields an empty array, so
            // nothing is bound.
            if (Input is Decorator Decorator && Decorator.Child is UIElement Element)
            {
                Result = new object[] { Element };
            }
            else if (Input is ContentControl Control && Control.Content is object Object)
            {
                Result = new object[] { Object };
            }
            else if (Input is Panel Panel)
            {
                var Children = Panel.Children;
                int i = 0;
                Result = new object[Children.Count];
                foreach (object Child in Children)
                {
                    Result[i] = Child;
                    ++i;
                }
            }
            return Result;
        }
        private static void ApplyValues(object sender)
        {
            if (sender is DependencyObject Panel)
            {
                object[] Children = GetChildren(sender);
                DependencyProperty Property = FrameworkElement.MarginProperty;
                foreach (FrameworkElement?
                    Child in Children.OfType<FrameworkElement?>().WhereIsNotNull()
                    )
                {
                    // A child with a local Margin or an existing binding keeps it, and only
                    // children without one are bound. Once bound, a child no longer reads as
                    // unset, so the second pass on Loaded does not stack bindings.
                    if (Child.ReadLocalValue(Property) == DependencyProperty.UnsetValue
                        && !BindingOperations.IsDataBound(Child, Property))
                    {
                        // The source is the container and the path is the attached MarginProperty,
                        // so the child's Margin follows that attached value.
                        Binding Binding = new Binding()
                        {
                            Source = Panel,
                            Path = new PropertyPath(MarginProperty),
                        };
                        Child.SetBinding(Property, Binding);
                    }
                }
            }
        }
    }
}
