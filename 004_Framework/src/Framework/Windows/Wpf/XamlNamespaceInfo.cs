namespace Framework.Windows.Wpf
{
    /// <summary>
    /// Stores XAML Namespace data
    /// </summary>
    public static class XamlNamespaceInfo
    {
        /// <summary>
        /// The Xaml Namespace.
        /// </summary>
        public const string XamlNamespace = "http://schemas.vendor.example/2008/xaml/presentation";

        /// <summary>
        /// The Xaml Prefix.
        /// </summary>
        public const string XamlPrefix = "framework";

        /// <summary>
        /// The Xaml Root Namespace.
        /// </summary>
        public const string XamlRootNamespace = "Framework.Windows.Wpf";

        /// <summary>
        /// The Xaml Controls Namespace.
        /// </summary>
        public const string XamlControlsNamespace = "Framework.Windows.Wpf.Controls";

        /// <summary>
        /// The Xaml Converters Namespace.
        /// </summary>
        public const string XamlConvertersNamespace = "Framework.Windows.Wpf.Converters";

        /// <summary>
        /// The Xaml Media Namespace.
        /// </summary>
        public const string XamlMediaNamespace = "Framework.Windows.Wpf.Media";
    }
}
