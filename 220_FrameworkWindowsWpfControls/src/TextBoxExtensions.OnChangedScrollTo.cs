/*
 * Stores which way a text box scrolls after its text changes, Home or End; the default None does
 * nothing. Setting it has no effect until the OnChangedScroll flag attaches the handler that reads
 * it.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// https://stackoverflow.com/a/35349093
    /// </summary>
    public static partial class TextBoxExtensions
    {
        /// <summary>
        /// Read afresh on every text change, so a new value applies from the next edit.
        /// </summary>
        public static readonly DependencyProperty OnChangedScrollToProperty = DependencyProperty.RegisterAttached(
              "OnChangedScrollTo"
            , typeof(OnChangedScrollToValue)
            , typeof(TextBoxExtensions)
            , new PropertyMetadata(OnChangedScrollToValue.None)
            );
        public static void SetOnChangedScrollTo(this TextBoxBase This, OnChangedScrollToValue value)
        {
            This.SetValue(OnChangedScrollToProperty, value);
        }
        public static OnChangedScrollToValue GetOnChangedScrollTo(this TextBoxBase This)
        {
            return (OnChangedScrollToValue)This.GetValue(OnChangedScrollToProperty);
        }
    }
}
