using System;
using System.Windows;
using System.Windows.Markup;

namespace Framework.Windows.Wpf
{
    /// <summary>
    /// Markup extension that gives an assembly's shared resource dictionary: one instance of
    /// <typeparamref name="T"/>, made on first use. Each assembly closes it over its own dictionary,
    /// because XAML markup cannot name a generic type.
    /// </summary>
    public class ApplicationResourcesExtension<T> : MarkupExtension
        where T : ResourceDictionary, new()
    {
        private static T? Shared;

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return Shared ??= new T();
        }
    }
}
