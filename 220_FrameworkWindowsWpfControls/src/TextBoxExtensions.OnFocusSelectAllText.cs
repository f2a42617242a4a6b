/*
 * When the attached flag is true, a text box selects all its text whenever it receives focus,
 * including focus gained by a mouse click. The change callback wires a GotFocus handler that
 * selects all and a PreviewMouseDown handler that takes focus itself, so the click doesn't place
 * the caret and undo the selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Framework.Windows.Wpf.Controls
{
    public static partial class TextBoxExtensions
    {
        public static readonly DependencyProperty OnFocusSelectAllTextProperty = DependencyProperty.RegisterAttached(
              "OnFocusSelectAllText"
            , typeof(bool)
            , typeof(TextBoxExtensions)
            , new PropertyMetadata(OnFocusSelectAllText.PropertyChanged)
            );
        public static void SetOnFocusSelectAllText(this TextBoxBase This, bool value)
        {
            This.SetValue(OnFocusSelectAllTextProperty, value);
        }
        public static bool GetOnFocusSelectAllText(this TextBoxBase This)
        {
            return (bool)This.GetValue(OnFocusSelectAllTextProperty);
        }
        private static class OnFocusSelectAllText
        {
            public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if (sender is TextBoxBase This)
                {
                    // Both handlers are removed first, so each is attached at most once and
                    // setting false detaches them. Passing true to AddHandler runs them even for
                    // events already marked handled.
                    This.RemoveHandler(UIElement.GotFocusEvent, new RoutedEventHandler(V1_GotFocus));
                    This.RemoveHandler(UIElement.PreviewMouseDownEvent, new MouseButtonEventHandler(V1_PreviewMouseDown));
                    if (e.NewValue is bool newValue && newValue)
                    {
                        This.AddHandler(UIElement.GotFocusEvent, new RoutedEventHandler(V1_GotFocus), true);
                        This.AddHandler(UIElement.PreviewMouseDownEvent, new MouseButtonEventHandler(V1_PreviewMouseDown), true);
                    }
                }
            }
            private static void V1_GotFocus(object sender, RoutedEventArgs e)
            {
                if (e.OriginalSource is TextBoxBase This)
                {
                    This.SelectAll();
                }
            }
            private static void V1_PreviewMouseDown(object sender, MouseButtonEventArgs e)
            {
                if (sender is TextBoxBase This)
                {
                    // Once an editable box has keyboard focus, clicks pass through so the user can
                    // place the caret. Clicks on a read-only box are always marked handled.
                    if (This.IsReadOnly || !This.IsKeyboardFocusWithin)
                    {
                        e.Handled = true;
                        This.Focus();
                    }
                }
            }
        }
    }
}
