/*
 * ContentControl that carries an Indicator value of type IconMessageIndicator, stored in a
 * dependency property so styles and bindings can set it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Framework.Windows.Wpf.Controls
{
    public class IconMessage : ContentControl
    {
        public static readonly DependencyProperty IndicatorProperty;
        static IconMessage()
        {
            IndicatorProperty = DependencyProperty.Register("Indicator", typeof(IconMessageIndicator), typeof(IconMessage),
                new PropertyMetadata(TypeChanged_PropertyChangedCallback)
                );
        }
        static void TypeChanged_PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public IconMessageIndicator Indicator
        {
            // Falls back to Help whenever the stored value is not an IconMessageIndicator, so the
            // getter never returns null.
            get { return (GetValue(IndicatorProperty) as IconMessageIndicator?) ?? IconMessageIndicator.Help; }
            set { SetValue(IndicatorProperty, value); }
        }
    }
}
