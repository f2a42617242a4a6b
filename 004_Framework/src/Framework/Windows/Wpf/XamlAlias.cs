/*
 * Markup extension that resolves ResourceKey while XAML loads. It looks first in the root object
 * of the document being parsed when that root is a dictionary, such as a ResourceDictionary.
 * Otherwise it asks the current Application's resources, and returns null when neither has the
 * key.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;

namespace Framework.Windows.Wpf
{
    public class XamlAlias : MarkupExtension
    {
        public string ResourceKey { get; set; }

        public XamlAlias()
        {
        }

        public XamlAlias(String resourceKey)
        {
            ResourceKey = resourceKey;
        }

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            // A key that is present locally but mapped to null fails this test, so lookup falls
            // through to the application.
            if (ProvideLocalValue(serviceProvider) is object local)
                return local;

            return ProvideApplicationValue();
        }

        private Object ProvideLocalValue(IServiceProvider serviceProvider)
        {
            object value = null;

            if (ResourceKey != null)
            {
                if (serviceProvider?.GetService(typeof(IRootObjectProvider)) is IRootObjectProvider rootObjetProvider)
                {
                    if (rootObjetProvider.RootObject is IDictionary dictionary)
                    {
                        if (dictionary.Contains(ResourceKey))
                        {
                            value = dictionary[ResourceKey];
                        }
                    }
                }
            }

            return value;
        }

        private Object ProvideApplicationValue()
        {
            return Application.Current.TryFindResource(ResourceKey);
        }
    }

}
