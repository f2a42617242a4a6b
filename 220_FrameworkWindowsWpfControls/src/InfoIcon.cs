/*
 * HeaderedContentControl that adds two dependency properties for templates to bind to: an
 * ImageSource for the header image and a Style for it. Both getters return null while unset
 * because they read through a soft cast.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// Tells design tools that HeaderImageStyle targets Image, so they offer Image setters when
    /// that style is edited.
    /// </summary>
    [StyleTypedProperty(Property = "HeaderImageStyle", StyleTargetType = typeof(Image))]
    public class InfoIcon : HeaderedContentControl
    {
        public static readonly DependencyProperty HeaderImageProperty;
        public static readonly DependencyProperty HeaderImageStyleProperty;
        static InfoIcon()
        {
            // Both properties are registered in the static constructor, so the static fields are
            // set before any instance reads them.
            HeaderImageProperty = DependencyProperty.Register("HeaderImage", typeof(ImageSource), typeof(InfoIcon),
                new PropertyMetadata(HeaderImageChanged_PropertyChangedCallback)
                );
            HeaderImageStyleProperty = DependencyProperty.Register("HeaderImageStyle", typeof(Style), typeof(InfoIcon),
                new PropertyMetadata(HeaderImageStyleChanged_PropertyChangedCallback)
                );
        }

        public ImageSource HeaderImage
        {
            get { return GetValue(HeaderImageProperty) as ImageSource; }
            set { SetValue(HeaderImageProperty, value); }
        }

        public Style HeaderImageStyle
        {
            get { return GetValue(HeaderImageStyleProperty) as Style; }
            set { SetValue(HeaderImageStyleProperty, value); }
        }

        static void HeaderImageChanged_PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        static void HeaderImageStyleChanged_PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
