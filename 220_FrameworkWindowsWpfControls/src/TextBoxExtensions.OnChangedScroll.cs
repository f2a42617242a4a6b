/*
 * When the attached OnChangedScroll flag is true on a text box, every text change scrolls the box
 * to the home or end position chosen by the OnChangedScrollTo attached property. The flag's change
 * callback attaches or detaches the TextChanged handler. The handler reads OnChangedScrollTo on
 * each change, so the direction can be changed without touching the flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// https://stackoverflow.com/a/35349093
    /// </summary>
    public static partial class TextBoxExtensions
    {
        /// <summary>
        /// The default is false, so no handler is attached until the flag is set.
        /// </summary>
        public static readonly DependencyProperty OnChangedScrollProperty = DependencyProperty.RegisterAttached(
              "OnChangedScroll"
            , typeof(bool)
            , typeof(TextBoxExtensions)
            , new PropertyMetadata(OnChangedScroll.PropertyChanged)
            );
        public static void SetOnChangedScroll(this TextBoxBase This, bool value)
        {
            This.SetValue(OnChangedScrollProperty, value);
        }
        public static bool GetOnChangedScroll(this TextBoxBase This)
        {
            return (bool)This.GetValue(OnChangedScrollProperty);
        }
        #region OnChangedScroll
        private static class OnChangedScroll
        {
            public static void PropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                if (sender is TextBoxBase This)
                {
                    // Removing first keeps at most one subscription. Passing true to AddHandler
                    // makes the handler run even when another handler has already marked
                    // TextChanged handled.
                    This.RemoveHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(V1_TextChanged));
                    if (e.NewValue is bool newValue && newValue)
                    {
                        This.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(V1_TextChanged), true);
                    }
                }
            }

            #region TextChangedHandleHandler
            private static void V1_TextChanged(object sender, TextChangedEventArgs e)
            {
                if (sender is TextBoxBase This)
                {
                    if (TextBoxExtensions.GetOnChangedScrollTo(This) is OnChangedScrollToValue value)
                    {
                        // None, the default, matches no case, so text changes leave the scroll
                        // position alone.
                        switch (value)
                        {
                            case OnChangedScrollToValue.Home:
                                This.ScrollToHome();
                                break;
                            case OnChangedScrollToValue.End:
                                This.ScrollToEnd();
                                break;
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
