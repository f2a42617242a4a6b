using System.Windows;
using System.Windows.Input;

namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// Provide extension methods for the <see cref="Window"/> class. 
    /// </summary>
    public static class WindowExtensions
    {
        /// <summary>
        /// The <see cref="DependencyProperty"/> used to set and get the 
        /// <c>DragMove</c> attribute of a <see cref="Window"/> element containing a 
        /// <see cref="FrameworkElement"/> that should move the window when the user presses the 
        /// left mouse button on it.
        /// </summary>
        /// 
        /// <remarks>
        /// This attribute must be defined on an element of the 
        /// <see cref="Window.Content"/> to get effect.
        /// This element must be the <see cref="UIElement"/> on which the 
        /// <c>LeftButton</c> of the <c>Mouse</c> is down and the <c>Window</c> shall drag move.
        /// </remarks>
        public static readonly DependencyProperty DragMoveProperty =
            DependencyProperty.RegisterAttached(
                nameof(DragMove),
                typeof(bool),
                typeof(WindowExtensions),
                new PropertyMetadata(new PropertyChangedCallback(DragMove.PropertyChanged))
            );

        /// <summary>
        /// Holds the change callback and mouse handler for the DragMove attached property, kept
        /// private so the handler delegate is the same static method on every add and remove.
        /// </summary>
        private static class DragMove
        {
            public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if (sender is UIElement element)
                {
                    // Removing first keeps at most one handler attached when the property is set
                    // to true again, and detaches it when set to false.
                    element.RemoveHandler(UIElement.MouseLeftButtonDownEvent, (MouseButtonEventHandler)V1_MouseLeftButtonDown);
                    if (e.NewValue is bool b && b)
                    {
                        // The true argument makes the handler run even for events already marked
                        // handled, so the Handled check below decides instead of the routing.
                        element.AddHandler(UIElement.MouseLeftButtonDownEvent, (MouseButtonEventHandler)V1_MouseLeftButtonDown, true);
                    }
                }
            }

            /// <summary>
            /// Only presses the element's own children left unhandled start a drag, so buttons or
            /// text boxes inside it keep working.
            /// </summary>
            private static void V1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                // if event not handled by the control and mouse button down ...
                if (!e.Handled && e.ButtonState == MouseButtonState.Pressed)
                {
                    // Handled is set before DragMove because DragMove does not return until the
                    // left button is released.
                    void MarkHandled(Window window)
                    {
                        e.Handled = true;
                        window.DragMove();
                    }

                    // get the window containing the clicked element ...
                    if (sender is DependencyObject s && Window.GetWindow(s) is { } window)
                    {
                        // Nothing happens when the element is not yet inside a window, for example
                        // before it is loaded.
                        MarkHandled(window);
                    }
                }
            }
        }

        /// <summary>
        /// The <see cref="DependencyProperty"/> used to set and get the
        /// <c>WhenVisibleActivateAndBringToFront</c> attribute of a <see cref="Window"/>.
        /// </summary>
        public static readonly DependencyProperty WhenVisibleActivateAndBringToFrontProperty =
            DependencyProperty.RegisterAttached(
                nameof(WhenVisibleActivateAndBringToFront),
                typeof(bool),
                typeof(WindowExtensions),
                new PropertyMetadata(new PropertyChangedCallback(WhenVisibleActivateAndBringToFront.PropertyChanged))
            );

        /// <summary>
        /// Holds the change callback and visibility handler for the
        /// WhenVisibleActivateAndBringToFront attached property.
        /// </summary>
        private static class WhenVisibleActivateAndBringToFront
        {
            public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                // Setting this on anything other than a Window is silently ignored.
                if (sender is Window element)
                {
                    var handler = (DependencyPropertyChangedEventHandler)V1_IsVisibleChanged;
                    // Unsubscribing first means setting true twice does not activate the window
                    // twice per show.
                    element.IsVisibleChanged -= handler;
                    if (e.NewValue is bool newValue && newValue)
                    {
                        element.IsVisibleChanged += handler;
                    }
                }
            }

            private static void V1_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                // Only the change to visible acts; hiding the window does nothing.
                if (e.NewValue is bool newValue && newValue)
                {
                    if (sender is Window element)
                    {
                        // Runs on every show, not only the first, as long as the property stays
                        // true.
                        element.ActivateAndBringToFront();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the value of the <c>DragMove</c> attribute on a specified <see cref="Window"/>.
        /// </summary>
        /// <param name="element">The element from which to get the <c>DragMove</c> attribute.</param>
        /// <returns>
        /// The value of the <c>DragMove</c> attribute on <b>element</b>.
        /// </returns>
        public static bool GetDragMove(FrameworkElement element)
            => (bool)element.GetValue(DragMoveProperty);

        /// <summary>
        /// Sets the value of the <c>DragMove</c> attribute on a specified <see cref="Window"/>.
        /// </summary>
        /// <param name="element">The element on which to set the <c>DragMove</c> attribute.</param>
        /// <param name="value">The value of the <c>DragMove</c> attribute to set on <b>element</b></param>
        public static void SetDragMove(FrameworkElement element, bool value)
            => element.SetValue(DragMoveProperty, value);

        /// <summary>
        /// Gets the value of the <c>WhenVisibleActivateAndBringToFront</c> attribute on a specified 
        /// <see cref="Window"/>.
        /// </summary>
        /// <param name="element">The element from which to get the WhenVisibleActivateAndBringToFront attribute.</param>
        /// <returns>
        /// The value of the <c>WhenVisibleActivateAndBringToFront</c> attribute on <b>element</b>.
        /// </returns>
        public static bool GetWhenVisibleActivateAndBringToFront(Window element)
            => (bool)element.GetValue(WhenVisibleActivateAndBringToFrontProperty);

        /// <summary>
        /// Sets the value of the <c>WhenVisibleActivateAndBringToFront</c> attribute on a specified 
        /// <see cref="Window"/>.
        /// </summary>
        /// <param name="element">The element on which to set the <c>WhenVisibleActivateAndBringToFront</c> attribute.</param>
        /// <param name="value">
        /// The value of the <c>WhenVisibleActivateAndBringToFront</c> attribute to set on <b>element</b>.
        /// </param>
        public static void SetWhenVisibleActivateAndBringToFront(Window element, bool value)
            => element.SetValue(WhenVisibleActivateAndBringToFrontProperty, value);
    }
}
